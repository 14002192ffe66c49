/*
 * Shows the defense dungeon's wave progress, kill count and reward experience. On enable it
 * listens for dungeon messages and draws the message cached on the battle user model. Both paths
 * unpack the message's dungeonBean in the private Refresh and pass it to the public one, which
 * writes the labels.
 */
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Manager;
using MU.Define;

/// <summary>
/// PanelSacredCityDungeonInfo_Defense
/// 圣殿攻略信息_Defense
/// </summary>
public class PanelSacredCityDungeonInfo_Defense : UnityEngine.MonoBehaviour {
	/// <summary>
	/// 进度
	/// </summary>
	public UILabel m_LabelProgress;

	/// <summary>
	/// 击杀数量
	/// </summary>
	public UILabel m_Kill;

	/// <summary>
	/// 经验数量
	/// </summary>
	public UILabel m_Exp;

	/// <summary>
	/// 指标
	/// </summary>
	public UILabel m_Target;

	/// <summary>
	/// 刷新
	/// </summary>
	/// <param name="vCurrentWave"></param>
	/// <param name="vTotalWave"></param>
	/// <param name="vKillNum"></param>
	/// <param name="vExp"></param>
	public void Refresh(int vCurrentWave, int vTotalWave, int vKillNum, long vExp) {
		// With rounds 3 and maxRounds 10 this reads "3/10(" plus the localized wave text and ")";
		// experience goes through the shared number formatter.
		m_LabelProgress.text = vCurrentWave + "/" + vTotalWave + "(" + Localization.Get("design_PanelDungeonSacredCity_Wave") + ")";
		m_Kill.text = vKillNum.ToString();
		m_Exp.text = MU.Common.Util.getShowStringByNum(vExp);
	}

	/// <summary>
	/// 刷新
	/// </summary>
	/// <param name="vResDungeonMessage"></param>
	private void Refresh(ResDungeonMessage vResDungeonMessage) {
		// A null message, including one from a failed cast of the event argument, leaves the
		// labels unchanged.
		if (null != vResDungeonMessage) {
			DungeonBean dungeonBean = vResDungeonMessage.dungeonBean;
			Refresh (dungeonBean.rounds, dungeonBean.maxRounds, dungeonBean.killMonsterCount, dungeonBean.rewardExp);
		}
	}

	private void OnHandleDungeonMessage(params object[] arg1) {
		Refresh(arg1[0] as ResDungeonMessage);
	}

	private void OnEnable() {
		EventMgr.GetInstance().AddEventHandler(EM_EventType.DungeonMessage.ToString(), OnHandleDungeonMessage);
		// 打开面板的时候做一次刷新
		Refresh(BattleMgr.GetInstance().V_UserModel.V_ResDungeonMessage);
	}

	private void OnDisable() {
		EventMgr.GetInstance().RemoveEventHandler(EM_EventType.DungeonMessage.ToString(), OnHandleDungeonMessage);
	}
}
