using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;

namespace MU.UI.Auction
{
	/// <summary>
	/// Listing window of the auction market (EM_WinType.WinAuctionPutaway): the item to list, the
	/// last deal price the server recommends for its model, and the price, count and optional
	/// password the player enters. Confirming sends the listing; a price or count out of range
	/// sends nothing.
	/// </summary>
	public class AuctionPutaway : BaseWindow
	{
		[SerializeField]
		private ItemIconBase m_ItemIcon;
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_LastPriceLabel;
		[SerializeField]
		private UIInput m_PriceInput;
		[SerializeField]
		private UIInput m_NumInput;
		[SerializeField]
		private UIToggle m_PasswordToggle;
		[SerializeField]
		private UIInput m_PasswordInput;
		[SerializeField]
		private UIButton m_ConfirmBtn;

		private CItemBase m_Item;

		public CItemBase V_Item
		{
			get { return m_Item; }
		}

		protected override void Start()
		{
			base.Start();
			Init(AuctionMgr.GetInstance().V_Model);
			BindModel(EM_AuctionEventType.Preview, OnPreview);
			if (m_ConfirmBtn != null)
			{
				EventDelegate.Add(m_ConfirmBtn.onClick, OnClickConfirm);
			}
		}

		protected override void OnDestroy()
		{
			AuctionMgr.GetInstance().V_Model.F_ClearPutAway();
			base.OnDestroy();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinAuctionPutaway;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_Init(CItemBase pItem)
		{
			m_Item = pItem;
			if (pItem == null || pItem.V_Cfg == null)
			{
				return;
			}
			if (m_ItemIcon != null)
			{
				m_ItemIcon.F_Refresh(pItem);
			}
			if (m_NameLabel != null)
			{
				m_NameLabel.text = pItem.V_Cfg.q_name;
			}
			if (m_NumInput != null)
			{
				m_NumInput.value = "1";
			}
			if (m_PriceInput != null)
			{
				m_PriceInput.value = string.Empty;
			}
			if (m_LastPriceLabel != null)
			{
				m_LastPriceLabel.text = string.Empty;
			}
			AuctionMgr.GetInstance().V_Model.F_ClearPutAway();
			AuctionMgr.GetInstance().V_NetLogic.F_ReqAuctionPutAway(pItem.V_Cfg.q_id);
		}

		private void OnPreview(params object[] args)
		{
			AuctionModel model = AuctionMgr.GetInstance().V_Model;
			if (m_LastPriceLabel != null)
			{
				m_LastPriceLabel.text = model.V_LastPrice > 0 ? model.V_LastPrice.ToString() : string.Empty;
			}
			// The recommended price fills an empty price field.
			if (m_PriceInput != null && string.IsNullOrEmpty(m_PriceInput.value) && model.V_LastPrice > 0)
			{
				m_PriceInput.value = model.V_LastPrice.ToString();
			}
		}

		/// <summary>The listing the inputs describe, or false when the price or count is out of range.</summary>
		public bool F_GetListing(out int pNum, out int pPrice, out string pPassword)
		{
			pNum = 0;
			pPrice = 0;
			pPassword = string.Empty;
			if (m_Item == null)
			{
				return false;
			}
			long max = m_Item.V_Num > 0 ? m_Item.V_Num : 1;
			if (m_NumInput == null || !int.TryParse(m_NumInput.value, out pNum))
			{
				pNum = 1;
			}
			if (m_PriceInput == null || !int.TryParse(m_PriceInput.value, out pPrice))
			{
				return false;
			}
			if (m_PasswordToggle != null && m_PasswordToggle.value && m_PasswordInput != null)
			{
				pPassword = m_PasswordInput.value;
			}
			return pPrice > 0 && pNum >= 1 && pNum <= max;
		}

		private void OnClickConfirm()
		{
			int num, price;
			string password;
			if (!F_GetListing(out num, out price, out password))
			{
				return;
			}
			AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingPutUpMessage(m_Item.V_ID, num, price, password);
			OnClickCloseBtn();
		}
	}
}
