using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Property;

namespace MU.UI.Tip
{
	/// <summary>
	/// The item-tip window (EM_WinType.WinEquipItemTip, prefab Tip/WinItemTips). It stacks the
	/// tip's three parts — head (name, icon, quality, time left), body (attributes, gems, suit,
	/// description) and tail (job, part, price, action buttons) — for an item and a tip type, the
	/// body and tail moved down by what the parts above them grew, and the background with them.
	/// Arguments after the tip type are the type's extras: a shop entry (ShopItemInfo,
	/// GoodsItemInfo or a national-day shop entry) for the tail, and for FromBagEquip whether to
	/// mark an unfit job in red and the owner's job, level and entity for the body.
	/// </summary>
	public class WinTipItem : BaseWindow, IItemTipWin
	{
		[SerializeField]
		private TipHead m_Head;
		[SerializeField]
		private TipBody m_Body;
		[SerializeField]
		private TipTail m_Tail;
		/// <summary>Background whose height grows with the parts.</summary>
		[SerializeField]
		private UIWidget m_Bg;
		/// <summary>Action buttons: a bag item is used or worn, split or sold; a worn one taken off; a
		/// store item taken out (TakeOut, its cell after the type); a bag item listed on the market (PutAway).</summary>
		[SerializeField]
		private UIButton m_BtnUse;
		[SerializeField]
		private UIButton m_BtnWear;
		[SerializeField]
		private UIButton m_BtnSplit;
		[SerializeField]
		private UIButton m_BtnSell;
		[SerializeField]
		private UIButton m_BtnTakeOff;
		[SerializeField]
		private UIButton m_BtnTakeOut;
		[SerializeField]
		private UIButton m_BtnPutAway;
		/// <summary>AuctionBuy (the listing's total price after the type): buys the listing.</summary>
		[SerializeField]
		private UIButton m_BtnBuy;
		/// <summary>Donate (a bag equipment in the guild's donate window): gives it to the guild store.</summary>
		[SerializeField]
		private UIButton m_BtnDonate;
		/// <summary>Exchange (a guild store row, its price after the type): takes the whole row for guild points.</summary>
		[SerializeField]
		private UIButton m_BtnExchange;
		/// <summary>Shop with a shop entry (ShopItemInfo, e.g. the guild shop's goods): buys one piece.</summary>
		[SerializeField]
		private UIButton m_BtnShopBuy;
		/// <summary>HaiShop with a national-day shop entry: buys one of the good.</summary>
		[SerializeField]
		private UIButton m_BtnHaiShopBuy;
		private ShopItemInfo m_ShopInfo;
		private MU.UI.activity.NationalShopItemConfig m_HaiShopInfo;
		private int m_StoreGrid;
		private int m_AuctionPrice;

		private CItemBase m_Item;
		private EM_ItemTipType m_TipType = EM_ItemTipType.None;
		private bool m_Inited;
		private float m_BodyBaseY;
		private float m_TailBaseY;
		private int m_BgBaseHeight;

		public CItemBase V_Item
		{
			get { return m_Item; }
		}

		public EM_ItemTipType V_TipType
		{
			get { return m_TipType; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinEquipItemTip;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		private void InitLayout()
		{
			if (m_Inited)
			{
				return;
			}
			m_Inited = true;
			m_BodyBaseY = m_Body != null ? m_Body.transform.localPosition.y : 0f;
			m_TailBaseY = m_Tail != null ? m_Tail.transform.localPosition.y : 0f;
			m_BgBaseHeight = m_Bg != null ? m_Bg.height : 0;
		}

		public void SetItem(CItemBase pItem, params object[] pArgs)
		{
			if (pItem == null)
			{
				return;
			}
			InitLayout();
			m_Item = pItem;
			object[] args = pArgs ?? new object[0];
			m_TipType = args.Length > 0 && args[0] is EM_ItemTipType
				? (EM_ItemTipType)args[0]
				: (pItem.V_IsEquip ? EM_ItemTipType.EquipShow : EM_ItemTipType.ItemOnlyShow);

			ShopItemInfo shopInfo = null;
			GoodsItemInfo goodsInfo = null;
			MU.UI.activity.NationalShopItemConfig haiShopInfo = null;
			bool redJob = true;
			for (int i = 1; i < args.Length; i++)
			{
				if (args[i] is ShopItemInfo)
				{
					shopInfo = (ShopItemInfo)args[i];
				}
				else if (args[i] is GoodsItemInfo)
				{
					goodsInfo = (GoodsItemInfo)args[i];
				}
				else if (args[i] is MU.UI.activity.NationalShopItemConfig)
				{
					haiShopInfo = (MU.UI.activity.NationalShopItemConfig)args[i];
				}
			}
			if (m_TipType == EM_ItemTipType.FromBagEquip)
			{
				// FromBagEquip, compare, redJob[, job, level, owner]
				if (args.Length > 2 && args[2] is bool)
				{
					redJob = (bool)args[2];
				}
				if (m_Body != null)
				{
					m_Body.V_Job = args.Length > 3 && args[3] is int ? (int)args[3] : -1;
					m_Body.V_Level = args.Length > 4 && args[4] is int ? (int)args[4] : -1;
					m_Body.V_Player = args.Length > 5 ? args[5] as Player : null;
				}
			}
			else if (m_Body != null)
			{
				m_Body.V_Job = -1;
				m_Body.V_Level = -1;
				m_Body.V_Player = null;
			}

			if (m_Head != null)
			{
				m_Head.F_Refresh(pItem, m_TipType);
			}
			if (m_Body != null)
			{
				m_Body.F_Refresh(pItem, m_TipType);
			}
			if (m_Tail != null)
			{
				m_Tail.F_Refresh(pItem, redJob, m_TipType, shopInfo, goodsInfo, haiShopInfo);
			}
			Layout();
			m_ShopInfo = shopInfo;
			m_HaiShopInfo = haiShopInfo;
			// FromBagEquip, true: the user's own worn equipment (another player's passes false).
			m_AuctionPrice = m_TipType == EM_ItemTipType.AuctionBuy && args.Length > 1 && args[1] is int ? (int)args[1] : 0;
			RefreshButtons(m_TipType == EM_ItemTipType.FromBagEquip && args.Length > 1 && args[1] is bool && (bool)args[1],
				m_TipType == EM_ItemTipType.TakeOut && args.Length > 1 && args[1] is int ? (int)args[1] : 0);
		}

		/// <summary>Shows the buttons that fit where the item is: the bag's own item (only the shown
		/// and compare tips), the user's worn equipment, a store cell, or the market listing.</summary>
		private void RefreshButtons(bool pOwnWorn, int pStoreGrid)
		{
			m_StoreGrid = pStoreGrid;
			bool inBag = (m_TipType == EM_ItemTipType.EquipShow || m_TipType == EM_ItemTipType.ItemOnlyShow)
				&& MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetPackItem(m_Item.V_ID) == m_Item;
			ShowButton(m_BtnUse, inBag && !m_Item.V_IsEquip, OnClickUse);
			ShowButton(m_BtnWear, inBag && m_Item.V_IsEquip, OnClickWear);
			ShowButton(m_BtnSplit, inBag && m_Item.V_Num > 1, OnClickSplit);
			ShowButton(m_BtnSell, inBag, OnClickSell);
			ShowButton(m_BtnTakeOff, pOwnWorn, OnClickTakeOff);
			ShowButton(m_BtnTakeOut, m_TipType == EM_ItemTipType.TakeOut && pStoreGrid > 0, OnClickTakeOut);
			ShowButton(m_BtnPutAway, m_TipType == EM_ItemTipType.PutAway, OnClickPutAway);
			ShowButton(m_BtnBuy, m_TipType == EM_ItemTipType.AuctionBuy, OnClickAuctionBuy);
			ShowButton(m_BtnDonate, m_TipType == EM_ItemTipType.Donate, OnClickDonate);
			ShowButton(m_BtnExchange, m_TipType == EM_ItemTipType.Exchange, OnClickExchange);
			ShowButton(m_BtnShopBuy, m_TipType == EM_ItemTipType.Shop && m_ShopInfo != null, OnClickShopBuy);
			ShowButton(m_BtnHaiShopBuy, m_TipType == EM_ItemTipType.HaiShop && m_HaiShopInfo != null, OnClickHaiShopBuy);
		}

		private static void ShowButton(UIButton pBtn, bool pShow, EventDelegate.Callback pClick)
		{
			if (pBtn == null)
			{
				return;
			}
			pBtn.gameObject.SetActive(pShow);
			EventDelegate.Set(pBtn.onClick, pClick);
		}

		/// <summary>One piece is used at once; a stack opens the batch-use window.</summary>
		private void OnClickUse()
		{
			CItemBase item = m_Item;
			OnClickCloseBtn();
			if (item.V_Num > 1)
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinUseBatches, true, view => ((MU.UI.Bag.WinUseBatches)view).F_Init(item.V_ID, item));
				return;
			}
			MU.Bag.BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(item.V_ID, 1);
		}

		private void OnClickWear()
		{
			CItemBase item = m_Item;
			OnClickCloseBtn();
			MU.Scence.Battle.BattleMgr.GetInstance().V_NetLogic.F_ReqWearEquip(item.V_ID, item.V_Cfg.q_kind);
		}

		private void OnClickSplit()
		{
			CItemBase item = m_Item;
			OnClickCloseBtn();
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinSplitItem, true, view => ((MU.UI.Bag.WinSplitItem)view).F_Init(item.V_ID, item));
		}

		private void OnClickSell()
		{
			CItemBase item = m_Item;
			OnClickCloseBtn();
			MU.Scence.Battle.BattleMgr.GetInstance().V_ShopNetLogic.F_ReqSellItem(item.V_ID);
		}

		private void OnClickTakeOff()
		{
			CItemBase item = m_Item;
			OnClickCloseBtn();
			MU.Bag.BagMgr.GetInstance().V_BagpackNetLogic.F_ReqUnwearEquip(item.V_ID);
		}

		private void OnClickTakeOut()
		{
			int grid = m_StoreGrid;
			OnClickCloseBtn();
			MU.Bag.BagMgr.GetInstance().V_StoreNetLogic.F_ReqTakeOutFromStore(grid);
		}

		/// <summary>As the talisman tip buys a listing: not enough gold opens the buy-gold panel; a
		/// listing with a password asks for it on the keyboard; one piece is bought.</summary>
		private void OnClickAuctionBuy()
		{
			long id = m_Item.V_ID;
			OnClickCloseBtn();
			if (!MU.Bag.BagMgr.GetInstance().V_BagModel.F_ChechGoldEnough(m_AuctionPrice))
			{
				UIManager.GetInstance().F_ShowBuyGoldPanel((type, d) => { });
				return;
			}
			if (MU.Scence.Battle.AuctionMgr.GetInstance().V_Model.F_IsItemHavePassword(id))
			{
				UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, view =>
				{
					((KeyBoard)view).F_Init(str => MU.Scence.Battle.AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingBuyMessage(id, 1, str),
						EM_KeyBoardType.Password, Localization.Get("design_market_password_9"));
				});
				return;
			}
			MU.Scence.Battle.AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingBuyMessage(id, 1, string.Empty);
		}

		private void OnClickDonate()
		{
			long id = m_Item.V_ID;
			OnClickCloseBtn();
			MU.Guild.GuildMgr.GetInstance().v_net.F_ReqDonateItemMessage(id);
		}

		private void OnClickExchange()
		{
			CItemBase item = m_Item;
			OnClickCloseBtn();
			MU.Guild.GuildMgr.GetInstance().v_net.F_ReqExchangeItemMessage(item.V_ID, (int)item.V_Num);
		}

		/// <summary>The shop's own checks (bag room, the entry's money) run before the request goes out.</summary>
		private void OnClickShopBuy()
		{
			ShopItemInfo info = m_ShopInfo;
			OnClickCloseBtn();
			MU.Scence.Battle.BattleMgr.GetInstance().V_ShopNetLogic.F_ReqBuyItem(info, 1);
		}

		/// <summary>One of the good from the national-day shop of the activity shown (the server checks the price).</summary>
		private void OnClickHaiShopBuy()
		{
			int id = m_HaiShopInfo.configId;
			OnClickCloseBtn();
			MU.Scence.Battle.ActivityMgr mgr = MU.Scence.Battle.ActivityMgr.GetInstance();
			mgr.V_NetLogic.F_ReqActivityNationalShopBuyMessage(mgr.V_Model.V_NationalShopInfo.V_NationalShopInfo.activityId, id, 1);
		}

		/// <summary>As the talisman tip does: the listing window opens with the item and the tip closes.</summary>
		private void OnClickPutAway()
		{
			CItemBase item = m_Item;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinAuctionPutaway, true, view =>
			{
				OnClickCloseBtn();
				((MU.UI.Auction.AuctionPutaway)view).F_Init(item);
			});
		}

		/// <summary>Moves the body below the head's growth and the tail below both, and grows the background.</summary>
		private void Layout()
		{
			float headGrow = m_Head != null ? Mathf.Max(0f, m_Head.F_GetDeltaY()) : 0f;
			float bodyGrow = m_Body != null ? m_Body.F_GetOffset() : 0f;
			float tailGrow = m_Tail != null ? m_Tail.F_GetOffY() : 0f;
			if (m_Body != null)
			{
				Vector3 pos = m_Body.transform.localPosition;
				m_Body.transform.localPosition = new Vector3(pos.x, m_BodyBaseY - headGrow, pos.z);
			}
			if (m_Tail != null)
			{
				Vector3 pos = m_Tail.transform.localPosition;
				m_Tail.transform.localPosition = new Vector3(pos.x, m_TailBaseY - headGrow - bodyGrow, pos.z);
			}
			if (m_Bg != null)
			{
				m_Bg.height = m_BgBaseHeight + Mathf.RoundToInt(headGrow + bodyGrow + tailGrow);
			}
		}

		public void OnClickClose()
		{
			OnClickCloseBtn();
		}
	}
}
