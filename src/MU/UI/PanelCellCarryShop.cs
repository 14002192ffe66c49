/*
 * Shows one carry-shop entry and handles its two buy actions. F_Init must run before the clicks do
 * anything: it stores the entry, works out the cost of one full stack of the item, and fills the
 * price, name, icon and purchase-limit labels. Clicking the cell opens a shop tip. The group
 * button first checks funds for coin-priced entries and then requests one full stack.
 */
namespace MU.UI
{
	using Core.MVC;
	using MU.Common;
	using MU.Data.Config;
	using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Property;
    using MU.Scence.Battle;
	using MU.UI.Base;
	using UnityEngine;

	public class PanelCellCarryShop : View
	{
		[SerializeField]
		private UILabel m_LabelCost;
		
        [SerializeField]
		private UILabel m_LabelItemName;
		
        [SerializeField]
		private UISprite m_spCostIcon;
		
        [SerializeField]
		private UILabel m_LblLimitNum;
		
        [SerializeField]
		private UIButton m_BtnBuyOneGroup;
		
        [SerializeField]
		private ItemIconBase m_ItemIconBase;
		
        private ShopItemInfo m_ShopInfo;

        /// <summary>
        /// Total price of one full stack, set by F_Init. It keeps its earlier value, or 0, if the
        /// item config lookup fails.
        /// </summary>
        private int m_Cost;

		public PanelCellCarryShop()
		{
		}

		private void Start()
		{
			EventDelegate.Add(this.m_BtnBuyOneGroup.onClick, new EventDelegate.Callback(this.OnClickBuyOneGroup));
		}

		private void OnClickBuy()
		{
			if (this.m_ShopInfo != null)
			{
				CPackItem pItem = new CPackItem(this.m_ShopInfo.modelId);
				UtilTip.F_ShowTip(pItem, new object[]
				{
                    EM_ItemTipType.Shop,
					this.m_ShopInfo
				});
			}
		}

		private void OnClickBuyOneGroup()
		{
			if (this.m_ShopInfo != null)
			{
				// Only coin-priced entries are checked against the MONEY property. If the balance
				// is too low, the money item's acquisition tip opens and no request is sent.
				if (this.m_ShopInfo.moneyType == "1")
				{
					int num = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.MONEY);
					if (num < this.m_Cost)
					{
                        CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(UtilItem.MONEY_ITEM_MODELID, 0);
						CPackItem cPackItem = new CPackItem(itemConfig);
						UtilTip.F_ShowTip(cPackItem, new object[]
						{
                            EM_ItemTipType.WaysForAchieving
						});
						return;
					}
				}
                CItem itemConfig2 = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(this.m_ShopInfo.modelId, 0);
				if (itemConfig2 != null)
				{
					// The quantity is the item's q_max, the same stack size that m_Cost was
					// computed from.
					BattleMgr.GetInstance().V_ShopNetLogic.F_ReqBuyItem(this.m_ShopInfo, itemConfig2.q_max);
				}
			}
		}

		public void F_Init(ShopItemInfo pShopInfo)
		{
			UIButton component = base.gameObject.GetComponent<UIButton>();
			if (component != null)
			{
				EventDelegate.Add(component.onClick, new EventDelegate.Callback(this.OnClickBuy));
			}
			this.m_ShopInfo = pShopInfo;
			// Unit price by currency: "1" is coin, "2" is gold and "4" is bindgold. "3" and any
			// other value give 0.
			int num = 0;
			if (pShopInfo.moneyType == "1")
			{
				num = pShopInfo.coin;
			}
			else if (pShopInfo.moneyType == "2")
			{
				num = pShopInfo.gold;
			}
			else if (pShopInfo.moneyType == "3")
			{
				num = 0;
			}
			else if (pShopInfo.moneyType == "4")
			{
				num = pShopInfo.bindgold;
			}
            CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pShopInfo.modelId, 0);
			if (itemConfig != null)
			{
				// For a coin price of 5 and a q_max of 20, m_Cost is 100.
				this.m_Cost = num * itemConfig.q_max;
				this.m_LabelCost.text = this.m_Cost.ToString();
				// Red when the MONEY property is below the cost, near-white otherwise.
				this.m_LabelCost.color = ((BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.MONEY) >= this.m_Cost) ? new Color(1f, 1f, 0.99f, 1f) : new Color(1f, 0f, 0f, 1f));
				string colorStr = Util.GetColorStr(itemConfig.q_quality_lv);
				this.m_LabelItemName.text = string.Format(colorStr, itemConfig.q_name);
				this.m_ItemIconBase.F_Refresh(itemConfig);
			}
			// A positive limit shows the bought and limit counts through the localized format. A
			// limit of zero or less hides the label.
			if (pShopInfo.limit_count > 0)
			{
				this.m_LblLimitNum.gameObject.SetActive(true);
				this.m_LblLimitNum.text = string.Format(Localization.Get("design_mall_LimitBuy"), pShopInfo.buy_count, pShopInfo.limit_count);
			}
			else
			{
				this.m_LblLimitNum.gameObject.SetActive(false);
			}
		}
	}
}
