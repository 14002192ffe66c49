using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One goods row of the flash-sale shop (GoodsItemInfo): the item, its original and sale
	/// price, discount, and how many the player may still buy. goods is
	/// "itemA1,itemA2,itemA3,itemA4,count,..." (the comment of GoodsItemInfo): the first item
	/// id and the count are shown. The buy button sends ReqMSBuyGoods for one piece; a preview
	/// row (next round's goods) cannot be bought.
	/// </summary>
	public class FlashSaleItem : BaseMonoBehaviour
	{
		[SerializeField]
		private ItemIconBase m_ItemIcon;
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_PriceLabel;
		[SerializeField]
		private UILabel m_RealPriceLabel;
		[SerializeField]
		private UILabel m_DiscountLabel;
		[SerializeField]
		private UILabel m_LimitLabel;
		[SerializeField]
		private UIButton m_BuyBtn;
		[SerializeField]
		private GameObject m_SoldOutMark;

		/// <summary>Set by the preview window: the row only shows the goods.</summary>
		public bool V_IsPreview = false;

		private Data.Net.GoodsItemInfo m_Info;
		private int m_LeftNum;

		void Start()
		{
			if (m_BuyBtn != null)
			{
				EventDelegate.Set(m_BuyBtn.onClick, OnClickBuy);
			}
		}

		public void F_Refresh(Data.Net.GoodsItemInfo info)
		{
			m_Info = info;
			if (info == null)
			{
				return;
			}
			int itemId = 0;
			int count = 1;
			string[] fields = string.IsNullOrEmpty(info.goods) ? new string[0] : info.goods.Split(',');
			if (fields.Length > 0)
			{
				int.TryParse(fields[0], out itemId);
			}
			if (fields.Length > 4)
			{
				int.TryParse(fields[4], out count);
			}
			if (m_ItemIcon != null && itemId > 0)
			{
				m_ItemIcon.F_Refresh(itemId);
				m_ItemIcon.F_SetNum(count);
				if (m_NameLabel != null)
				{
					m_NameLabel.text = m_ItemIcon.F_GetName();
				}
			}
			if (m_PriceLabel != null)
			{
				m_PriceLabel.text = info.price.ToString();
			}
			if (m_RealPriceLabel != null)
			{
				m_RealPriceLabel.text = info.realPrice.ToString();
			}
			if (m_DiscountLabel != null)
			{
				m_DiscountLabel.gameObject.SetActive(info.discount > 0);
				m_DiscountLabel.text = info.discount.ToString();
			}
			// buyLimit 0 means no personal limit.
			F_RefreshNum(info.buyLimit > 0 ? info.buyLimit - info.buyCount : -1);
		}

		/// <summary>
		/// Pieces the player may still buy; below zero there is no limit.
		/// </summary>
		public void F_RefreshNum(int leftNum)
		{
			m_LeftNum = leftNum;
			if (m_LimitLabel != null)
			{
				m_LimitLabel.gameObject.SetActive(leftNum >= 0);
				m_LimitLabel.text = string.Format(Localization.Get("design_flash_sale_limit"), Mathf.Max(leftNum, 0));
			}
			bool soldOut = leftNum == 0;
			if (m_SoldOutMark != null)
			{
				m_SoldOutMark.SetActive(soldOut);
			}
			if (m_BuyBtn != null)
			{
				m_BuyBtn.gameObject.SetActive(!V_IsPreview);
				m_BuyBtn.isEnabled = !soldOut;
			}
		}

		void OnClickBuy()
		{
			if (V_IsPreview || m_Info == null || m_LeftNum == 0)
			{
				return;
			}
			ActivityMgr.GetInstance().V_NetLogic.F_ReqBuyFlashSale(m_Info.id, 1);
		}
	}
}
