using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Buying more entries of a dungeon (or shakes of the money tree) with gold, at the price the
	/// VIP row of the player's level sets (VipModel). The dungeon windows open it when VIP is open
	/// and valid or buys are left, and fill m_DungeonId / m_HavedCount before calling the
	/// F_Show* of their dungeon type. While a buy is possible the button shows
	/// "design_vip_desc26" and buys (ReqVIPBuyEnterPrivilege 740003; the new counters come back
	/// in ResVIPInfo); once the buys of this VIP level are used up it shows the VIP level that
	/// allows more and opens the VIP privileges window. CheckWinVipBuy reads the same label.
	/// </summary>
	public class WinVipBuy : BaseWindow
	{
		[SerializeField]
		protected UILabel m_CostLabel;
		/// <summary>Buys done today / buys the VIP level allows.</summary>
		[SerializeField]
		protected UILabel m_CountLabel;
		/// <summary>VIP level that allows more buys (shown once this level's buys are used up).</summary>
		[SerializeField]
		protected UILabel m_NextVipLabel;
		[SerializeField]
		protected UILabel m_BtnLabel;
		[SerializeField]
		protected UIButton m_BuyBtn;

		/// <summary>Dungeon prototype the entries are bought for.</summary>
		public int m_DungeonId;
		/// <summary>The dungeon's q_manual_num, the count VipModel's buy counts start from.</summary>
		public int m_HavedCount;

		protected EM_WinType m_FromWinType = EM_WinType.None;
		protected bool m_CanBuy = false;
		protected int m_Cost = 0;
		protected int m_NextVipLevel = 0;

		protected VipModel V_VipModel
		{
			get { return BattleMgr.GetInstance().V_VipNetLogic.V_Model; }
		}

		protected override void Start()
		{
			base.Start();
			if (m_BuyBtn != null)
			{
				EventDelegate.Add(m_BuyBtn.onClick, F_OnBuy);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinVipBuy;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public UILabel F_GetBtnLab()
		{
			return m_BtnLabel;
		}

		/// <summary>Dark entrance (q_black_door, counter darkEntrance).</summary>
		public void F_ShowDungeonRound(EM_WinType pFromWin)
		{
			VipModel model = V_VipModel;
			int canBuy = model.F_GetCanBuyCount3(m_HavedCount);
			ShowBuyInfo(pFromWin, canBuy, canBuy > 0 ? model.F_GetCostGold3(m_HavedCount) : 0,
				model.m_VipInfo.darkEntrance, model.F_GetDayBuyCount3(model.m_VipInfo.realLevel));
		}

		/// <summary>Magic ruins (q_magicruins, counter ruins).</summary>
		public void F_ShowEudemonDungeon(EM_WinType pFromWin)
		{
			VipModel model = V_VipModel;
			int canBuy = model.F_GetCanBuyCount(m_HavedCount);
			ShowBuyInfo(pFromWin, canBuy, canBuy > 0 ? model.F_GetCostGold(m_HavedCount) : 0,
				model.m_VipInfo.ruins, model.F_GetDayBuyCount(model.m_VipInfo.realLevel));
		}

		/// <summary>Twilight temple (q_twilight, counter twilight).</summary>
		public void F_ShowTwillightTemple(EM_WinType pFromWin)
		{
			VipModel model = V_VipModel;
			int canBuy = model.F_GetTwCanBuyCount(m_HavedCount);
			ShowBuyInfo(pFromWin, canBuy, canBuy > 0 ? model.F_GetTwBuyCost(m_HavedCount) : 0,
				model.m_VipInfo.twilight, model.F_GetTwDayBuyMax(model.m_VipInfo.realLevel));
		}

		/// <summary>Money tree shakes (q_tree_num, counter qixiBuyShaking).</summary>
		public void F_UpdateShakeTree(EM_WinType pFromWin)
		{
			VipModel model = V_VipModel;
			int canBuy = model.F_GetCanBuyCountForTree();
			ShowBuyInfo(pFromWin, canBuy, canBuy > 0 ? model.F_GetCostGoldForTree(-1) : 0,
				model.m_VipInfo.qixiBuyShaking, model.F_GetDayBuyCountForTree(model.m_VipInfo.realLevel));
			if (canBuy <= 0)
			{
				m_NextVipLevel = model.F_GetNextLevelForShakeTreeConfig();
				ShowNextVip();
			}
		}

		/// <summary>
		/// Oblivion entries are not bought: the window tells which VIP level gives more entries.
		/// </summary>
		public void F_ShowOblivionVipTips()
		{
			VipModel model = V_VipModel;
			m_FromWinType = EM_WinType.None;
			m_CanBuy = false;
			int nextCount = 0;
			m_NextVipLevel = model.F_GetOblivionNextVip(ref nextCount);
			SetLabel(m_CostLabel, string.Empty);
			SetLabel(m_CountLabel, string.Format("{0}/{1}", model.F_GetOblivionEnterCount(), nextCount));
			ShowNextVip();
		}

		private void ShowBuyInfo(EM_WinType pFromWin, int pCanBuy, int pCost, int pBought, int pDayMax)
		{
			m_FromWinType = pFromWin;
			m_CanBuy = pCanBuy > 0;
			m_Cost = pCost;
			SetLabel(m_CountLabel, string.Format("{0}/{1}", pBought, pDayMax));
			if (m_CanBuy)
			{
				SetLabel(m_CostLabel, pCost.ToString());
				SetLabel(m_NextVipLabel, string.Empty);
				SetLabel(m_BtnLabel, Localization.Get("design_vip_desc26"));
			}
			else
			{
				SetLabel(m_CostLabel, string.Empty);
				m_NextVipLevel = V_VipModel.F_GetNextVipLevel(pFromWin);
				ShowNextVip();
			}
		}

		private void ShowNextVip()
		{
			SetLabel(m_NextVipLabel, "VIP" + m_NextVipLevel);
			SetLabel(m_BtnLabel, Localization.Get("design_vip_desc27"));
		}

		private static void SetLabel(UILabel pLabel, string pText)
		{
			if (pLabel != null)
			{
				pLabel.text = pText;
			}
		}

		/// <summary>
		/// Buy state: the gold (bound and unbound together, as the money tree counts it) must
		/// cover the price, else the buy-gold panel opens; the request names the dungeon and the
		/// server answers with the new VIP counters. Otherwise the VIP privileges window opens on
		/// the level that allows more.
		/// </summary>
		public virtual void F_OnBuy()
		{
			if (m_CanBuy)
			{
				User user = BattleMgr.GetInstance().V_UserModel;
				long gold = user.F_GetProperty(EM_Property.GOLD) + user.F_GetProperty(EM_Property.BINDGOLD);
				if (gold < m_Cost)
				{
					UIManager.GetInstance().F_ShowBuyGoldPanel(null, false);
				}
				else if (m_DungeonId > 0)
				{
					ReqVIPBuyEnterPrivilegeMessage msg = new ReqVIPBuyEnterPrivilegeMessage();
					msg.dungeonPrototypeId = m_DungeonId;
					SocketManager.GetInstance().F_SendMsg(msg);
				}
			}
			else
			{
				int level = m_NextVipLevel;
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipPrivilege, true, (view) =>
				{
					WinVipPrivilege win = view as WinVipPrivilege;
					if (win != null)
					{
						win.F_SetVipLevel(level);
					}
				});
			}
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
		}
	}
}
