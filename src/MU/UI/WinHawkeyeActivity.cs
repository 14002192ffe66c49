using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI
{
	/// <summary>
	/// Entry window of the "find your sister" (hawkeye) event (prefab of EM_WinType.WinHawkeyeActivity), opened or
	/// refreshed by HawkeyeNetLogic on the panel reply (736100): whether the event is open today and now, and the
	/// runs left. The enter button asks the server to enter; its main-UI reply then opens WinHawkeye.
	/// </summary>
	public class WinHawkeyeActivity : BaseWindow
	{
		[SerializeField]
		private UILabel m_LblLeftTimes;
		[SerializeField]
		private UIButton m_BtnEnter;
		[SerializeField]
		private GameObject m_GoNotOpen;

		private ResFindYourSisterPanelMessage m_Info;

		public ResFindYourSisterPanelMessage V_Info
		{
			get { return m_Info; }
		}

		protected override void Start()
		{
			base.Start();
			if (m_BtnEnter != null)
			{
				EventDelegate.Add(m_BtnEnter.onClick, OnClickEnter);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinHawkeyeActivity;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_RefreshActivityInfo(ResFindYourSisterPanelMessage msg)
		{
			m_Info = msg;
			if (m_LblLeftTimes != null)
			{
				m_LblLeftTimes.text = string.Format("{0}/{1}", msg.leftTimes, msg.total);
			}
			if (m_GoNotOpen != null)
			{
				m_GoNotOpen.SetActive(!msg.open);
			}
			if (m_BtnEnter != null)
			{
				m_BtnEnter.isEnabled = F_CanEnter();
			}
		}

		/// <summary>
		/// Entry needs the event open now and a run left.
		/// </summary>
		public bool F_CanEnter()
		{
			return m_Info != null && m_Info.openToday && m_Info.open && m_Info.leftTimes > 0;
		}

		private void OnClickEnter()
		{
			if (!F_CanEnter())
			{
				return;
			}
			BattleMgr.GetInstance().V_HawkeyeNetLogic.F_ReqFindYourSisterEnter();
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
		}
	}
}
