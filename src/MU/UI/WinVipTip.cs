using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Shown instead of WinVipBuy when the player cannot buy more entries at his state (VIP not
	/// open, run out, or no buys at his level): it names the VIP level that allows buying and how
	/// many buys a day it gives, and its button opens the VIP privileges window on that level.
	/// The dungeon windows set m_HavedCount and m_WinType; the money tree calls
	/// F_UpdateShakeTree, the oblivion entry F_ShowOblivionVipTips.
	/// </summary>
	public class WinVipTip : BaseWindow
	{
		[SerializeField]
		private UILabel m_VipLevelLabel;
		/// <summary>Buys (or entries) a day at that VIP level.</summary>
		[SerializeField]
		private UILabel m_CountLabel;
		[SerializeField]
		private UIButton m_OpenVipBtn;

		/// <summary>The dungeon's q_manual_num.</summary>
		public int m_HavedCount;

		/// <summary>The dungeon window the tip is about; its buy column of the VIP table is used.</summary>
		public EM_WinType m_WinType = EM_WinType.None;

		private int m_VipLevel = -1;
		private int m_Count = -1;

		protected override void Start()
		{
			base.Start();
			if (m_OpenVipBtn != null)
			{
				EventDelegate.Add(m_OpenVipBtn.onClick, F_OnOpenVip);
			}
			// The dungeon callers only set the fields; the text follows from them here.
			if (m_VipLevel < 0)
			{
				ShowDungeonTip();
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinVipTip;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		private void ShowDungeonTip()
		{
			VipModel model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
			int level = model.F_GetNextVipLevel(m_WinType);
			// At level 0 (no VIP) the first level that gives buys is named even when the player's
			// stored level is higher but his VIP has run out.
			if (!model.F_IsOpenVip() || !model.F_IsVipOverdue())
			{
				level = FirstLevelWithBuys(model);
			}
			int count = 0;
			switch (m_WinType)
			{
				case EM_WinType.WinEudemonDungeon:
					count = model.F_GetDayBuyCount(level);
					break;
				case EM_WinType.WinDungeonNormal:
					count = model.F_GetDayBuyCount2(level);
					break;
				case EM_WinType.WinDungeonRound:
					count = model.F_GetDayBuyCount3(level);
					break;
				case EM_WinType.WinTwillightTemple:
					count = model.F_GetTwDayBuyMax(level);
					break;
			}
			Show(level, count);
		}

		private int FirstLevelWithBuys(VipModel model)
		{
			foreach (var pair in Manager.DBMgr.GetInstance().V_CVIPConfigDB.M_map)
			{
				int count = 0;
				switch (m_WinType)
				{
					case EM_WinType.WinEudemonDungeon:
						count = model.F_GetDayBuyCount(pair.Key);
						break;
					case EM_WinType.WinDungeonNormal:
						count = model.F_GetDayBuyCount2(pair.Key);
						break;
					case EM_WinType.WinDungeonRound:
						count = model.F_GetDayBuyCount3(pair.Key);
						break;
					case EM_WinType.WinTwillightTemple:
						count = model.F_GetTwDayBuyMax(pair.Key);
						break;
				}
				if (count > 0)
				{
					return pair.Key;
				}
			}
			return model.m_VipInfo.realLevel;
		}

		public void F_UpdateShakeTree(EM_WinType pFromWin)
		{
			m_WinType = pFromWin;
			VipModel model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
			int level = model.F_GetNextLevelForShakeTreeConfig();
			Show(level, model.F_GetDayBuyCountForTree(level));
		}

		public void F_ShowOblivionVipTips()
		{
			VipModel model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
			int count = 0;
			int level = model.F_GetOblivionNextVip(ref count);
			Show(level, count);
		}

		private void Show(int pLevel, int pCount)
		{
			m_VipLevel = pLevel;
			m_Count = pCount;
			if (m_VipLevelLabel != null)
			{
				m_VipLevelLabel.text = "VIP" + pLevel;
			}
			if (m_CountLabel != null)
			{
				m_CountLabel.text = pCount.ToString();
			}
		}

		public void F_OnOpenVip()
		{
			int level = m_VipLevel;
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipPrivilege, true, (view) =>
			{
				WinVipPrivilege win = view as WinVipPrivilege;
				if (win != null && level > 0)
				{
					win.F_SetVipLevel(level);
				}
			});
		}
	}
}
