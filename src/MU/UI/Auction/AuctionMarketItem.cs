using UnityEngine;
using MU.Base.DB;
using MU.Common;
using MU.UI.Base;
using MU.Scence.Battle;

namespace MU.UI.Auction
{
	/// <summary>
	/// One listing row of the auction market: the item (icon, coloured name, count, step for
	/// equipment), its score, unit and total price, and the rare and password marks; rows stripe
	/// by index. A click asks the server for the listing's detail with param 0, whose answer opens
	/// the buy tip (or the trade-record tip for the player's own listing).
	/// </summary>
	public class AuctionMarketItem : BaseMonoBehaviour
	{
		[SerializeField]
		private ItemIconBase m_baseItem;
		[SerializeField]
		private UILabel m_txt_Name;
		[SerializeField]
		private UILabel m_txt_Stage;
		[SerializeField]
		private UILabel m_txt_Score;
		[SerializeField]
		private UILabel m_txt_UnitPrice;
		[SerializeField]
		private UILabel m_txt_TotalPrice;
		[SerializeField]
		private GameObject m_RareMark;
		[SerializeField]
		private GameObject m_PasswordMark;
		[SerializeField]
		private UISprite m_sp_bg;
		[SerializeField]
		private UISprite m_sp_bg2;

		private CSmallMarketInfo m_Info;
		private int m_Index;

		public CSmallMarketInfo V_Info
		{
			get { return m_Info; }
		}

		public void F_Refresh(CSmallMarketInfo pInfo, int pIndex)
		{
			m_Info = pInfo;
			m_Index = pIndex;
			SetActive(m_sp_bg, pIndex % 2 == 0);
			SetActive(m_sp_bg2, pIndex % 2 != 0);
			if (pInfo == null)
			{
				return;
			}
			if (m_baseItem != null)
			{
				if (pInfo.V_Cfg != null)
				{
					m_baseItem.F_Refresh(pInfo.V_Cfg);
				}
				m_baseItem.F_SetNum(pInfo.V_Num);
			}
			SetText(m_txt_Name, pInfo.V_Cfg != null ? string.Format(Util.GetColorStr(pInfo.V_Quality), pInfo.V_Cfg.q_name) : string.Empty);
			bool isEquip = pInfo.V_Cfg != null && UtilItem.F_IsEquip(pInfo.V_Cfg);
			SetText(m_txt_Stage, isEquip ? pInfo.V_Cfg.q_equip_steplv.ToString() : string.Empty);
			SetText(m_txt_Score, pInfo.V_Score > 0 ? pInfo.V_Score.ToString() : string.Empty);
			SetText(m_txt_UnitPrice, pInfo.V_UnitPrice.ToString());
			SetText(m_txt_TotalPrice, pInfo.V_TotalPrice.ToString());
			if (m_RareMark != null)
			{
				m_RareMark.SetActive(pInfo.V_IsRare > 0);
			}
			if (m_PasswordMark != null)
			{
				m_PasswordMark.SetActive(pInfo.V_HasPassword > 0);
			}
		}

		private static void SetText(UILabel pLabel, string pText)
		{
			if (pLabel != null)
			{
				pLabel.text = pText;
			}
		}

		private static void SetActive(Component pComp, bool pActive)
		{
			if (pComp != null)
			{
				pComp.gameObject.SetActive(pActive);
			}
		}

		void OnClick()
		{
			if (m_Info != null)
			{
				AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQueryDetailMessage(m_Info.V_ItemId, 0);
			}
		}
	}
}
