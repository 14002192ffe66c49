/*
 * Shows the mage ceremony return offer: two shop items with their gold prices and a countdown of
 * the remaining time. F_Refresh reads the model's back message and left time, and resolves both
 * shop entries from q_itemShow. It then restarts a one-second timer that decrements m_RemainTime
 * and rewrites the label. The two public buy handlers pass the shop ids stored by F_Refresh to
 * OnBuy, so a refresh must have run first. Start binds F_Refresh to the MageCome event, and
 * OnDestroy removes the timer.
 */
using System;
using Core;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	public class PanelMageCome : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		private UILabel m_RemainTimeLab;
		[SerializeField]
		private ItemIconBase m_LeftItem;
		[SerializeField]
		private UILabel m_LeftCostGold;
		[SerializeField]
		private ItemIconBase m_RightItem;
		[SerializeField]
		private UILabel m_RightCostGold;
		/// <summary>
		/// Shop ids parsed by F_Refresh and read later by the buy buttons.
		/// </summary>
		private int itemid1;
		private int itemid2;
		/// <summary>
		/// Id of the running countdown timer, or 0 when there is none.
		/// </summary>
		private uint timerId;
		private long m_RemainTime;
		private void Start()
		{
			base.Init(ActivityMgr.GetInstance().V_Model);
			base.BindModel(EM_ActivityEvent.MageCome, new StandardDelegate(this.F_Refresh));
			this.m_RemainTimeLab.text = string.Empty;
			this.F_Refresh(new object[0]);
		}
		public void F_Refresh(params object[] args)
		{
			ResMagicialCeremondBackMessage magicialCeremondBackData = ActivityMgr.GetInstance().V_Model.MagicialCeremondBackData;
			if (magicialCeremondBackData == null)
			{
				return;
			}
			long magicialCeremondBackLeftTime = ActivityMgr.GetInstance().V_Model.MagicialCeremondBackLeftTime;
			// q_itemShow holds two '|'-separated entries, and the second '_'-separated field of
			// each is the shop id. "x_101|y_102" gives shop ids 101 and 102.
			string[] array = magicialCeremondBackData.q_itemShow.Split(new char[]
			{
				'|'
			});
			this.itemid1 = int.Parse(array[0].Split(new char[]
			{
				'_'
			})[1]);
			this.itemid2 = int.Parse(array[1].Split(new char[]
			{
				'_'
			})[1]);
			CShop cShop = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(this.itemid1);
			this.m_LeftItem.F_Refresh(cShop.q_sell);
			this.m_LeftItem.F_SetNum(1);
			this.m_LeftCostGold.text = cShop.q_show_gold.ToString();
			cShop = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(this.itemid2);
			this.m_RightCostGold.text = cShop.q_show_gold.ToString();
			this.m_RightItem.F_Refresh(cShop.q_sell);
			this.m_RightItem.F_SetNum(1);
			// Any earlier timer is removed first. Otherwise two timers would each decrement
			// m_RemainTime and the countdown would run twice as fast.
			if (this.timerId != 0u)
			{
				TimerHeap.DelTimer(this.timerId);
				this.timerId = 0u;
			}
			this.m_RemainTime = magicialCeremondBackLeftTime;
			if (this.m_RemainTime > 0L)
			{
				this.m_RemainTimeLab.text = Util.RoudTiemTextForSecs((int)this.m_RemainTime);
				// Fires every 1000 ms. The callback deletes its own timer once the count reaches
				// 0, and it checks the label because it can outlive the widget.
				this.timerId = TimerHeap.AddTimer(0u, 1000, delegate
				{
					if (this.m_RemainTime <= 0L)
					{
						TimerHeap.DelTimer(this.timerId);
						this.timerId = 0u;
						return;
					}
					this.m_RemainTime--;
					if (this.m_RemainTimeLab != null && this.m_RemainTime >= 0L)
					{
						this.m_RemainTimeLab.text = Util.RoudTiemTextForSecs((int)this.m_RemainTime);
					}
				}, 0);
			}
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			if (this.timerId != 0u)
			{
				TimerHeap.DelTimer(this.timerId);
				this.timerId = 0u;
			}
		}
		public void OnBuyChuJi()
		{
			this.OnBuy(this.itemid1);
		}
		public void OnBuyGaoJi()
		{
			this.OnBuy(this.itemid2);
		}
		private void OnBuy(int pItemId)
		{
			CShop cShop = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(pItemId);
			// The player's GOLD property is compared with the shop's q_gold. When gold is short,
			// the buy-gold panel opens and no tip is shown.
			int property = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
			if (property < cShop.q_gold)
			{
				UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType Type, object[] b)
				{
				}, false);
				return;
			}
			CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(cShop.q_sell, 0);
			if (itemConfig != null)
			{
				ShopItemInfo pShopInfo = new ShopItemInfo
				{
					sellId = cShop.q_id,
					moneyType = cShop.q_money_type.ToString(),
					modelId = cShop.q_sell,
					coin = cShop.q_coin,
					gold = cShop.q_gold,
					bindgold = cShop.q_bindgold,
					originalCoin = -1,
					originalGold = -1,
					originalBindGold = -1
				};
				// Equipment and other items use different item classes for the tip. Both open in
				// shop mode with the same ShopItemInfo.
				if (UtilItem.F_IsEquip(itemConfig))
				{
					CEquipItem pItem = new CEquipItem(cShop.q_sell);
					UtilTip.F_ShowTip(pItem, new object[]
					{
						EM_ItemTipType.Shop,
						pShopInfo
					});
					return;
				}
				CPackItem pItem2 = new CPackItem(cShop.q_sell);
				UtilTip.F_ShowTip(pItem2, new object[]
				{
					EM_ItemTipType.Shop,
					pShopInfo
				});
			}
		}
	}
}
