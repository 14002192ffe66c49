/*
 * Shows the return privilege tab. F_Refresh, called once from Start, reads the privilege info from
 * the activity model, shows one label per perk the player holds, fills in the two experience rates
 * and starts a countdown to the end time. The countdown calls RefreshLastTime once a second
 * through Unity's InvokeRepeating and is cancelled when time runs out or the panel is destroyed.
 */
using UnityEngine;
using MU.Scence.Battle.Model;
using MU.Define;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.UI.Base;
using MU.Common;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using MU.Data.Net;
using ZXing;
using ZXing.QrCode;
namespace MU.UI.activity
{
	//暖春回馈 回归特权

	public class PanelReturnPrivilege : BaseTabPanel
	{
		[SerializeField]
		private UILabel m_TimeLabel;
		[SerializeField]
		private UILabel m_Label1;
		[SerializeField]
		private UILabel m_Label2;
		[SerializeField]
		private UILabel m_Label3;
		[SerializeField]
		private UIGrid m_Grid;



		private int m_LastTime;
		private int m_EndTime;

		void Start()
		{
			F_Refresh();
		}

		protected override void OnDestroy()
		{
			CancelInvoke("RefreshLastTime");
			base.OnDestroy();
		}

		void SetTimeTxt(int endTime)
		{
			string str = string.Empty;
			// Seconds left by the server clock; zero or less means the privilege has ended, which
			// also stops the repeating refresh.
			int dis = endTime - MU.Scence.Battle.BattleMgr.V_ServerTime;
			if (dis <= 0)
			{
				CancelInvoke("RefreshLastTime");
				str = Localization.Get("kaifu_HasEnd");
			}
			else
				str += MU.Common.Util.RoudTiemTextForSecs(dis);
			m_TimeLabel.text = str;
		}

		void RefreshLastTime()
		{
			if (m_EndTime > 0)
			{
				SetTimeTxt(m_EndTime);
			}
		}


		public void F_Refresh()
		{
			CReturnPrivilegeInfo info = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_ReturnPrivilegeInfo;
			if (info == null)
			{
				return;
			}

			m_Label1.gameObject.SetActive(info.V_HasBossCD);
			m_Label2.gameObject.SetActive(info.V_HasExpBuff);
			m_Label3.gameObject.SetActive(info.V_HasDungeonExpBuff);

			// Rates are divided by 100 before formatting, so a stored 1500 is shown as 15.
			m_Label2.text = string.Format(Localization.Get("design_old_return_desc4"), info.V_ExpRate / 100f);
			m_Label3.text = string.Format(Localization.Get("design_old_return_desc5"), info.V_DungeonExpRate / 100f);


			m_EndTime = info.V_EndTime;
			SetTimeTxt(m_EndTime);
			// Ticking starts only while time remains; otherwise the ended text set above stays.
			if (MU.Scence.Battle.BattleMgr.V_ServerTime < m_EndTime)
			{
				InvokeRepeating("RefreshLastTime", 0, 1);
			}
			m_Grid.Reposition();
		}

		public void OnClickLookBtn()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinReturnPrivilegeTip, true, null, true, false, false);
		}
	}
}
