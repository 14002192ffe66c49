using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;

namespace MU.UI.rune
{
	/// <summary>
	/// Rune lottery tab: the single and ten-draw buttons, the draws left, the rune fragments and
	/// crystals owned, and the countdown to the next free draw. A draw needs that many free rune
	/// pack slots. A result the server marks as this panel's lottery opens the result window with
	/// this panel, so its "again" buttons draw through here.
	/// </summary>
	public class PanelRuneLottery : BaseTabPanel
	{
		private const int SYSMSG_PACK_FULL = 138007;

		[SerializeField]
		private UIButton m_OneBtn;
		[SerializeField]
		private UIButton m_TenBtn;
		[SerializeField]
		private UILabel m_CountLabel;
		[SerializeField]
		private UILabel m_FragmentLabel;
		[SerializeField]
		private UILabel m_CrystalLabel;
		[SerializeField]
		private UILabel m_CDLabel;
		[SerializeField]
		private GameObject m_FreeMark;

		private int m_LastCDSeconds = -1;

		protected override void Start()
		{
			base.Start();
			RuneModel model = RuneMgr.GetInstance().V_Model;
			Init(model);
			BindModel(EM_RuneEventType.RuneLotteryResult, OnLotteryResult);
			BindModel(EM_RuneEventType.RuneLotteryCountChange, OnInfoChange);
			BindModel(EM_RuneEventType.RuneFragmentNumChange, OnInfoChange);
			BindModel(EM_RuneEventType.RuneCrystalNumChange, OnInfoChange);
			BindModel(EM_RuneEventType.RuneLotteryCDChange, OnInfoChange);
			if (m_OneBtn != null)
			{
				EventDelegate.Add(m_OneBtn.onClick, OnLotteryBtnClick);
			}
			if (m_TenBtn != null)
			{
				EventDelegate.Add(m_TenBtn.onClick, OnLotteryTenBtnClick);
			}
			F_Refresh();
		}

		void Update()
		{
			int left = F_GetCDSecondsLeft();
			if (left != m_LastCDSeconds)
			{
				m_LastCDSeconds = left;
				RefreshCD(left);
			}
		}

		/// <summary>Seconds until the next free draw; 0 when it is free now.</summary>
		public int F_GetCDSecondsLeft()
		{
			float left = RuneMgr.GetInstance().V_Model.V_LotteryCDEndTime - Time.time;
			return left > 0 ? Mathf.CeilToInt(left) : 0;
		}

		public void F_Refresh()
		{
			RuneModel model = RuneMgr.GetInstance().V_Model;
			if (m_CountLabel != null)
			{
				m_CountLabel.text = string.Format("{0}/{1}", model.V_LotteryCount, model.V_MaxLotteryNum);
			}
			if (m_FragmentLabel != null)
			{
				m_FragmentLabel.text = model.V_FragmentNum.ToString();
			}
			if (m_CrystalLabel != null)
			{
				m_CrystalLabel.text = model.V_CrystalNum.ToString();
			}
			m_LastCDSeconds = F_GetCDSecondsLeft();
			RefreshCD(m_LastCDSeconds);
		}

		private void RefreshCD(int left)
		{
			if (m_CDLabel != null)
			{
				m_CDLabel.gameObject.SetActive(left > 0);
				m_CDLabel.text = MU.Common.Util.F_Time2TimeString(left);
			}
			if (m_FreeMark != null)
			{
				m_FreeMark.SetActive(left <= 0);
			}
		}

		private bool CheckPackSpace(int need)
		{
			if (RuneMgr.GetInstance().V_Model.F_GetLastFreeNum() >= need)
			{
				return true;
			}
			CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(SYSMSG_PACK_FULL);
			if (msg != null)
			{
				UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message });
			}
			return false;
		}

		public void OnLotteryBtnClick()
		{
			if (CheckPackSpace(1))
			{
				RuneMgr.GetInstance().V_NetLogic.F_ReqRuneLottery(true);
			}
		}

		public void OnLotteryTenBtnClick()
		{
			if (CheckPackSpace(10))
			{
				RuneMgr.GetInstance().V_NetLogic.F_ReqRuneLottery(false);
			}
		}

		private void OnInfoChange(params object[] args)
		{
			F_Refresh();
		}

		private void OnLotteryResult(params object[] args)
		{
			F_Refresh();
			ResRuneLotteryMessage msg = RuneMgr.GetInstance().V_Model.V_RuneLotteryMsg;
			// Results without the lottery flag are shown by the net logic itself.
			if (msg == null || !msg.lottery)
			{
				return;
			}
			WinRuneLotteryResult win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRuneLotteryResult) as WinRuneLotteryResult;
			if (win != null)
			{
				win.F_OnRuneLotteryResult(msg, this);
				return;
			}
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRuneLotteryResult, true, view =>
			{
				WinRuneLotteryResult newWin = view as WinRuneLotteryResult;
				if (newWin != null)
				{
					newWin.F_OnRuneLotteryResult(msg, this);
				}
			}, true, false, false);
		}
	}
}
