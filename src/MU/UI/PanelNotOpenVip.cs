using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The VIP tab for a player who never opened VIP (PanelVip shows it instead of PanelVipList):
	/// what the first VIP level gives (its q_vip_desc) and the buttons to open VIP: charging
	/// (the charge tab of WinChargeActivity, paid through the SDK) or the renew window, which
	/// opens VIP with a VIP card.
	/// </summary>
	public class PanelNotOpenVip : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_Desc;
		[SerializeField]
		private UIButton m_ChargeBtn;
		[SerializeField]
		private UIButton m_OpenBtn;

		void Start()
		{
			if (m_ChargeBtn != null)
			{
				EventDelegate.Add(m_ChargeBtn.onClick, F_OnCharge);
			}
			if (m_OpenBtn != null)
			{
				EventDelegate.Add(m_OpenBtn.onClick, F_OnOpenVip);
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(1);
			if (vip != null && m_Desc != null)
			{
				m_Desc.text = vip.q_vip_desc;
			}
		}

		public void F_OnCharge()
		{
			MU.UI.activity.WinChargeActivity win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinChargeActivity) as MU.UI.activity.WinChargeActivity;
			if (win != null)
			{
				win.F_ShowCharge();
			}
			else
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, true, (view) =>
				{
					MU.UI.activity.WinChargeActivity charge = view as MU.UI.activity.WinChargeActivity;
					if (charge != null)
					{
						charge.F_SetTabIndex((int)EM_ChargeActivity.eCharge);
					}
				});
			}
		}

		public void F_OnOpenVip()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRenew, true, null, true, false, false);
		}
	}
}
