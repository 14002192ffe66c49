using Core.Panel;
using MU.Define;
using MU.UI.activity;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The reminders' VIP offer: the settings window's reminder rows (RemindItem, PanelPrivateUI)
	/// open it instead of changing a reminder once the free reminder time is used up at a VIP
	/// level without reminders (VipModel.F_FreeNoticeTimeLost). Its button goes where the
	/// reminders' renewal prompt goes (SystemSettingModel.F_OpenRemind): the settings window
	/// closes and the charge window opens on its VIP notice tab.
	/// </summary>
	public class WinVipPrivate : BaseWindow
	{
		[SerializeField]
		private UIButton m_BuyVipBtn;

		protected override void Start()
		{
			base.Start();
			if (m_BuyVipBtn != null)
			{
				EventDelegate.Add(m_BuyVipBtn.onClick, F_OnBuyVip);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinVipPrivate;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_OnBuyVip()
		{
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinSystemSet);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, true, delegate (BaseWindow view)
			{
				WinChargeActivity win = view as WinChargeActivity;
				if (win != null)
				{
					win.F_SetTabIndex((int)EM_ChargeActivity.eVIPNotice);
				}
			});
		}
	}
}
