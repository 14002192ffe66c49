/*
 * Shows a countdown before monsters spawn in a tower-defense stage. Ready-to-spawn events with a
 * nonzero type show the background and reset the remaining seconds. The first such event starts
 * CountDown repeating every second, while later ones only reset _second on the running timer.
 * CountDown hides the panel and stops itself at zero.
 */
using MU.Manager;
using MU.Define;
using MU.Data.Net;

/// <summary>
/// PanelSacredCityDungeonInfo_Defense_MonsterCreate
/// 生成怪物提示
/// </summary>
public class PanelSacredCityDungeonInfo_Defense_MonsterCreate : UnityEngine.MonoBehaviour {
	/// <summary>
	/// 怪物生成提示
	/// </summary>
	public UILabel m_LabelMonsterCreate;

	/// <summary>
	/// 背景
	/// </summary>
	public UnityEngine.GameObject m_Bg;

	/// <summary>
	/// 秒
	/// </summary>
	private int _second;

	private void OnEnable() {
		m_Bg.SetActive(false);
		EventMgr.GetInstance().AddEventHandler(EM_EventType.CommonTowerDefenseReady2CreateMonsterMessage.ToString(), OnHandleCommonTowerDefenseReady2CreateMonsterMessage);
	}

	private void OnDisable() {
		EventMgr.GetInstance().RemoveEventHandler(EM_EventType.CommonTowerDefenseReady2CreateMonsterMessage.ToString(), OnHandleCommonTowerDefenseReady2CreateMonsterMessage);
	}

	private void OnHandleCommonTowerDefenseReady2CreateMonsterMessage(params object[] arg1) {
		ResCommonTowerDefenseReady2CreateMonsterMessage resCommonTowerDefenseReady2CreateMonsterMessage = arg1[0] as ResCommonTowerDefenseReady2CreateMonsterMessage;
		// 备战阶段
		if (resCommonTowerDefenseReady2CreateMonsterMessage.type == 0) {
			return;
		}
		if (!m_Bg.activeSelf) {
			m_Bg.SetActive(true);
		}
		// 毫秒除以1000
		_second = resCommonTowerDefenseReady2CreateMonsterMessage.leftTime / 1000;
		// 如果已经运行过这个方法了就停止不再运行了
		if (IsInvoking("CountDown")) return;
		// 每秒钟执行一次方法
		CountDown();
		// Calling CountDown once before scheduling decrements at once, so leftTime 3000 gives
		// _second 3 and shows 2 immediately, then 1, and hides the panel a second after that.
		InvokeRepeating("CountDown", 1, 1);
	}

	/// <summary>
	/// 倒数
	/// </summary>
	private void CountDown() {
		_second--;
		if (_second <= 0) {
			m_Bg.SetActive(false);
			m_LabelMonsterCreate.text = string.Empty;
			// 停止方法
			CancelInvoke("CountDown");
		}
		else {
			// The text comes from a system message config entry; a missing entry leaves the
			// previous text in place.
			MU.Data.Config.CSystemmessage cSystemmessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(197006);
			if (null != cSystemmessage) {
				string q_system_message = cSystemmessage.q_system_message;
				// Literal backslash-n sequences in the configured text become real line breaks,
				// and [#s] becomes the remaining seconds.
				q_system_message = q_system_message.Replace("\\n", "\n");
				m_LabelMonsterCreate.text = q_system_message.Replace("[#s]", _second.ToString());
			}
		}
	}

	private void Start() {
	}

	private void Update() {
	}

	/// <summary>
	/// ContextMenu makes this callable from the component's inspector menu, to preview two-line
	/// text in the label.
	/// </summary>
	[UnityEngine.ContextMenu("setText")]
	private void setText() {
		m_LabelMonsterCreate.text = "1\n2";
	}
}
