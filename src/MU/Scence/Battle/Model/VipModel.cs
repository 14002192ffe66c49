/*
 * Keeps the local player's VIP state and answers VIP questions by pairing that state with
 * per-level records from the VIP config table. F_InitPlayerVipInfo copies a server VipInfo into
 * m_VipInfo, raises OpenVIPSuccess, copies level and stage onto the user model, and reapplies the
 * VIP buff; the queries depend on that state being filled first. Most queries look up the record
 * for realLevel, split one of its string fields into numbers, and subtract the counts already
 * used, which are kept in m_VipInfo. Many fall back to the level-0 record once the remaining VIP
 * time, measured against server time, reaches zero. Searches for a higher level take the first
 * config record, in map order, that beats the current value.
 */
using System;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using System.Text.RegularExpressions;
using MU.Data.Config;
using MU.Property;
using MU.Scence.Battle.EntityView;
using MU.Task;
using MU.UI;
using UnityEngine;
using System.Collections.Generic;

namespace MU.Scence.Battle.Model
{
	public class VipModel : Core.MVC.Model
	{
		/// <summary>
		/// Shared state read by every query. F_InitPlayerVipInfo fills it and F_Release clears only
		/// its open flag. Config lookups mostly use realLevel; the gem methods use level instead.
		/// </summary>
		public VipInfo m_VipInfo = new VipInfo ();

		public VipModel ()
		{
		}



		public void F_InitPlayerVipInfo (VipInfo pInfo)
		{
			// Every field is copied before Refresh and the buff step run, because both read
			// m_VipInfo rather than pInfo.
			m_VipInfo.exp = pInfo.exp;
			m_VipInfo.level = pInfo.level;
			m_VipInfo.realLevel = pInfo.realLevel;
			m_VipInfo.remain = pInfo.remain;
			m_VipInfo.stage = pInfo.stage;
			m_VipInfo.ruins = pInfo.ruins;
			m_VipInfo.open = pInfo.open;
			m_VipInfo.demon = pInfo.demon;
			m_VipInfo.darkEntrance = pInfo.darkEntrance;
			m_VipInfo.twilight = pInfo.twilight;
			m_VipInfo.qixiBuyShaking = pInfo.qixiBuyShaking;
			Refresh (EM_VipEvent.OpenVIPSuccess);
			// The user model gets realLevel and stage, not level, so what it shows matches the
			// level the config lookups use.
			User user = BattleMgr.GetInstance ().V_UserModel;
			user.V_VIPLevel = pInfo.realLevel;
			user.V_VIPType = pInfo.stage;
			user.F_SetProperty (EM_Property.VIPLevel, pInfo.realLevel);
			F_TiggerFlyGuild ();
			F_AddVipBuffToBuffList ();
			DungeonMgr.GetInstance ().V_Model.F_RefreshOblivionRedTips ();
		}

		public void F_InitMyVipInfo (Message pInfo)
		{
			// The message must be a ResVIPAnnounceMessage; the as-cast yields null for any other
			// type. This updates another player's view model, not m_VipInfo.
			ResVIPAnnounceMessage msg = pInfo as ResVIPAnnounceMessage;
			PlayerView player = BattleMgr.GetInstance ().V_AllViewMgr.V_PlayerListView.F_GetPlayerById (msg.playerId);
			// If no view or model exists for the player, the announcement is dropped without
			// error.
			if (player != null) {
				Player playerModel = player.F_GetPlayerModel ();
				if (playerModel != null) {
					playerModel.V_VIPLevel = msg.vipid;
					playerModel.V_VIPType = msg.type;
				}
			}
		}

		public bool F_IsOpenVip ()
		{
			return m_VipInfo.open;
		}

		public int F_GetGemHole (CEquipItem equipItem)
		{
			// Reads level, not realLevel, through the model that BattleMgr holds. With no config
			// record for that level, the VIP bonus is zero.
			int playerVipLevel = BattleMgr.GetInstance ().V_VipNetLogic.V_Model.m_VipInfo.level;
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (playerVipLevel);
			int addHole = 0;
			if (vip != null) {
				addHole = vip.q_gem_num;
			}
			// Open sockets plus the VIP bonus, capped at WinGemStone.V_DeafultHole. Example: 2
			// open grids and q_gem_num 1 give 3, unless the cap is lower.
			int value = equipItem.V_OpenGrid.Count + addHole;
			return value > WinGemStone.V_DeafultHole ? WinGemStone.V_DeafultHole : value;
		}

		/// <summary>
		/// Determines whether this instance is vip gem hole open.
		/// </summary>
		public bool F_IsVipGemHoleOpen ()
		{
			int playerVipLevel = BattleMgr.GetInstance ().V_VipNetLogic.V_Model.m_VipInfo.level;
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (playerVipLevel);
			if (vip != null) {
				return vip.q_gem_num > 0;
			}
			return false;
		}

		public bool F_IsVipOverdue ()
		{
			// Returns true while VIP time remains, that is, remain is later than the server time;
			// it returns false once the time has run out.
			int remainTime = F_GetVipRemainTime ();
			return remainTime > 0;
		}

		public int F_GetVipRemainTime ()
		{
			// A negative result means the time has passed. Example: remain 1000 and server time
			// 400 give 600.
			int remainTime = m_VipInfo.remain - BattleMgr.V_ServerTime;
			return remainTime;
		}

		/// <summary>
		/// 拆分成吧字段
		/// 比如 384：1_3;4;6;8;10;15;20;25;35;50
		/// </summary>
		/// <returns>The property list.</returns>
		/// 
		private List<int> F_SplitQMagicruins (string pStr)
		{
			// Everything up to and including the first underscore is dropped, and the rest is
			// parsed as ';'-separated ints. With the sample above the list is
			// 3,4,6,8,10,15,20,25,35,50, so its Count is 10. With no underscore, IndexOf returns
			// -1 and the whole string is kept. An empty or non-numeric piece makes int.Parse throw
			// a FormatException.
			List<int> list = new List<int> ();
			int index = pStr.IndexOf ("_");
			pStr = pStr.Substring (index + 1);

			string[] tempTransaction = pStr.Split (';');
			for (int i = 0; i < tempTransaction.Length; i++) {
				list.Add (int.Parse (tempTransaction [i]));
			}
			return list;
		}

		private int F_GetFreeCount ()
		{
			// The level-0 record gives the baseline entries every player has. Its list length is
			// the free count that the DayBuy methods subtract.
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (0);
			List<int> list = F_SplitQMagicruins (vip.q_magicruins);
			return list.Count;
		}

		public bool F_IsEnoughBuyCount (int pCount)
		{
			int count = F_GetCanBuyCount (pCount);
			return count > 0;
		}

		/// <summary>
		/// Gets the can buy count.
		/// </summary>
		/// <param name="pCount">当前第几次</param>
		public int F_GetCanBuyCount (int pCount)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_magicruins);
			// Entries at the current level, minus the purchase being asked about, minus the
			// entries already used today (ruins), floored at 0. Example: 10 entries, pCount 0,
			// ruins 3 give 7.
			int count = list.Count - pCount - m_VipInfo.ruins;
			count = count < 0 ? 0 : count;
			return count;
		}

		public int F_GetDayBuyCount (int pVipLevel)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (pVipLevel);
			List<int> list = F_SplitQMagicruins (vip.q_magicruins);
			// Extra entries a VIP level adds over level 0. Example: 10 entries at pVipLevel and 2
			// at level 0 give 8.
			return list.Count - F_GetFreeCount ();
		}

		public int F_GetCostGold (int pCount)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_magicruins);
			// Each list entry is a price, indexed by how many purchases have been made. pCount +
			// ruins must stay below the list length, or the indexer throws
			// ArgumentOutOfRangeException. Example: ruins 3 and pCount 0 read the fourth price, 8
			// in the sample list.
			return list [pCount + m_VipInfo.ruins];


		}


		private int F_GetFreeCount2 ()
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (0);
			// Same scheme as the ruins methods, applied to q_devil, with demon as today's used
			// count.
			List<int> list = F_SplitQMagicruins (vip.q_devil);
			return list.Count;
		}

		public bool F_IsEnoughBuyCount2 (int pCount)
		{
			int count = F_GetCanBuyCount2 (pCount);
			return count > 0;
		}

		/// <summary>
		/// Gets the can buy count.
		/// </summary>
		/// <param name="pCount">当前第几次</param>
		public int F_GetCanBuyCount2 (int pCount)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_devil);
			// Example: 5 entries, pCount 1, demon 2 give 2. The result never drops below 0.
			int count = list.Count - pCount - m_VipInfo.demon;
			count = count < 0 ? 0 : count;
			return count;
		}

		public int F_GetDayBuyCount2 (int pVipLevel)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (pVipLevel);
			List<int> list = F_SplitQMagicruins (vip.q_devil);
			return list.Count - F_GetFreeCount2 ();
		}

		public int F_GetCostGold2 (int pCount)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_devil);
			// pCount + demon must be a valid index into the q_devil list.
			return list [pCount + m_VipInfo.demon];
		}


		private int F_GetFreeCount3 ()
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (0);
			// Same scheme applied to q_black_door, with darkEntrance as today's used count.
			List<int> list = F_SplitQMagicruins (vip.q_black_door);
			return list.Count;
		}

		public bool F_IsEnoughBuyCount3 (int pCount)
		{
			int count = F_GetCanBuyCount3 (pCount);
			return count > 0;
		}

		/// <summary>
		/// Gets the can buy count.
		/// </summary>
		/// <param name="pCount">当前第几次</param>
		public int F_GetCanBuyCount3 (int pCount)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_black_door);
			// Floored at 0 like the other CanBuy methods.
			int count = list.Count - pCount - m_VipInfo.darkEntrance;
			count = count < 0 ? 0 : count;
			return count;
		}

		public int F_GetDayBuyCount3 (int pVipLevel)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (pVipLevel);
			List<int> list = F_SplitQMagicruins (vip.q_black_door);
			return list.Count - F_GetFreeCount3 ();
		}

		public int F_GetCostGold3 (int pCount)
		{
			CVip vip = DBMgr.GetInstance ().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_black_door);
			// pCount + darkEntrance must be a valid index into the q_black_door list.
			return list [pCount + m_VipInfo.darkEntrance];
		}

        /// <summary>
        /// 摇钱树
        /// </summary>
        /// <returns></returns>
        public int F_GetShakeTreeMaxCount()
        {
			// Stays on the level-0 record unless VIP time remains. The first '|' part of
			// q_tree_num is the count; a missing record throws here, unlike in
			// F_GetDayBuyCountForTree.
			int vipLevel = 0;
			if (F_IsVipOverdue ()) {
				vipLevel = m_VipInfo.realLevel;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(vipLevel);
			string[] infos = vip.q_tree_num.Split('|');
			if (infos.Length > 0) {
				return int.Parse(infos[0]);
			}
			return 0;
        }

		public int F_GetDayBuyCountForTree(int pVipLevel)
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(pVipLevel);
			// Returns -2 when the record or its q_tree_num is missing, so callers can tell a
			// missing config apart from a real count.
			if (vip == null || string.IsNullOrEmpty(vip.q_tree_num)) {
				return -2;
			}
			string[] infos = vip.q_tree_num.Split('|');
			if (infos.Length >= 1) {
				return int.Parse(infos[0]);
			}
			return -1;
		}

		public int F_GetCostGoldForTree(int vipLevel = -1)
		{
			if (vipLevel == -1) {
				// The default of -1 means the player's realLevel. The price is the second '|'
				// part, and -1 is returned when there is no second part.
				vipLevel = m_VipInfo.realLevel;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(vipLevel);
			string[] infos = vip.q_tree_num.Split('|');
			if (infos.Length >= 2) {
				return int.Parse(infos[1]);
			}
			return -1;
		}

        /// <summary>
        /// 摇钱树
        /// </summary>
        /// <returns></returns>
        public int F_GetCanBuyCountForTree()
        {
			int count = F_GetDayBuyCountForTree(m_VipInfo.realLevel);
			// Today's tree purchases (qixiBuyShaking) are subtracted and the result is floored at
			// 0. Unlike the Max method, this does not drop to level 0 after expiry.
			int canBuyCount = count - m_VipInfo.qixiBuyShaking;
			canBuyCount = canBuyCount < 0 ? 0 : canBuyCount;
        	return canBuyCount;
        }

		public int F_GetNextLevelForShakeTreeConfig()
		{
			VipModel vipModel = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
			var count = vipModel.F_GetDayBuyCountForTree(vipModel.m_VipInfo.realLevel);
			var level = vipModel.m_VipInfo.realLevel;
			// Returns the first record in map order whose tree count is higher than the current
			// one, or the current realLevel if none is. The order therefore depends on how M_map
			// enumerates.
			foreach (var kvp in DBMgr.GetInstance().V_CVIPConfigDB.M_map)
			{
				var newCount = vipModel.F_GetDayBuyCountForTree(kvp.Value.q_level);
				if (newCount > count)
				{
					count = newCount;
					level = kvp.Value.q_level;
					break;
				}
			}
			return level;
		}

		public int F_GetQixiDonateDiamondComsume(int vipLevel = -1)
		{
			// -1 selects realLevel. Results: -2 if the record or q_qixi_num is missing, -1 if
			// there is no second '|' part, otherwise that part parsed as an int.
			if (vipLevel == -1) {
				vipLevel = m_VipInfo.realLevel;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(vipLevel);
			if (vip == null || string.IsNullOrEmpty(vip.q_qixi_num)) {
				return -2;
			}
			string[] infos = vip.q_qixi_num.Split('|');
			if (infos.Length >= 2) {
				return int.Parse(infos[1]);
			}
			return -1;
		}

		private int GetTwFreeCount ()
		{
			// Same scheme applied to q_twilight, with twilight as today's used count.
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (0);
			List<int> list = F_SplitQMagicruins (vip.q_twilight);
			return list.Count;
		}

		public int F_GetTwDayBuyMax (int pVipLevel)
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (pVipLevel);
			List<int> list = F_SplitQMagicruins (vip.q_twilight);
			return list.Count - GetTwFreeCount ();
		}

		public int F_GetTwBuyCost (int pCount)
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_twilight);
			// pCount + twilight must be a valid index into the q_twilight list.
			return list [pCount + m_VipInfo.twilight];
		}

		public int F_GetTwCanBuyCount (int pCount)
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			List<int> list = F_SplitQMagicruins (vip.q_twilight);
			int count = list.Count - pCount - m_VipInfo.twilight;
			count = count < 0 ? 0 : count;
			return count;
		}

		public bool F_IsTwCanBuy ()
		{
			// Buying is allowed only when VIP is open, time remains, the level adds extra twilight
			// entries, and today's count has not reached that extra amount.
			if (!F_IsOpenVip ()) {
				return false;
			}
			if (!F_IsVipOverdue ()) {
				return false;
			}
			if (F_GetTwDayBuyMax (m_VipInfo.realLevel) == 0) {
				return false;
			}
			return m_VipInfo.twilight != F_GetTwDayBuyMax (m_VipInfo.realLevel);
		}

		public int F_GetOblivionEnterCount ()
		{
			int pVipLevel = m_VipInfo.realLevel;
			// Once VIP time runs out, the level-0 record's q_oblivion is used instead of the real
			// level's.
			if (!F_IsVipOverdue ()) {
				pVipLevel = 0;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (pVipLevel);
			return vip.q_oblivion;
		}

		public bool F_IsOblivionNumMax ()
		{
			// Closed or expired VIP reports false. Otherwise it is true when the current level's
			// q_oblivion equals the last config record's.
			if (!F_IsOpenVip ()) {
				return false;
			}
			if (!F_IsVipOverdue ()) {
				return false;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			CVip lastVip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetLastCVipRec ();
			return vip.q_oblivion == lastVip.q_oblivion;
		}

		public int F_GetOblivionNextVip (ref int n)
		{
			// The first record in F_GetAllVipConfig order whose q_oblivion exceeds the current
			// count supplies n and its key. When none does, it returns 0 and leaves n unchanged.
			int curCount = F_GetOblivionEnterCount ();
			foreach (var item in DBMgr.GetInstance().V_CVIPConfigDB.F_GetAllVipConfig ()) {
				if (item.Value.q_oblivion > curCount) {
					n = item.Value.q_oblivion;
					return item.Key;
				}
			}
			return 0;
		}

		public int F_GetNextVipLevel (EM_WinType pType)
		{
			// curCount is the entry count of the list that matches the window type. Window types
			// outside the four cases leave both counts at 0, so the current realLevel is returned.
			int vipLevel = m_VipInfo.realLevel;
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (vipLevel);
			int curCount = 0;
			switch (pType) {
			case EM_WinType.WinEudemonDungeon:
				curCount = F_SplitQMagicruins (vip.q_magicruins).Count;
				break;
			case EM_WinType.WinDungeonNormal:
				curCount = F_SplitQMagicruins (vip.q_devil).Count;
				break;
			case EM_WinType.WinDungeonRound:
				curCount = F_SplitQMagicruins (vip.q_black_door).Count;
				break;
			case EM_WinType.WinTwillightTemple:
				curCount = F_SplitQMagicruins (vip.q_twilight).Count;
				break;
			}

			foreach (var item in DBMgr.GetInstance().V_CVIPConfigDB.M_map) {
				int count = 0;
				switch (pType) {
				case EM_WinType.WinEudemonDungeon:
					count = F_SplitQMagicruins (item.Value.q_magicruins).Count;
					break;
				case EM_WinType.WinDungeonNormal:
					count = F_SplitQMagicruins (item.Value.q_devil).Count;
					break;
				case EM_WinType.WinDungeonRound:
					count = F_SplitQMagicruins (item.Value.q_black_door).Count;
					break;
				case EM_WinType.WinTwillightTemple:
					count = F_SplitQMagicruins (item.Value.q_twilight).Count;
					break;
				}
				// The first record in map order with more entries wins. If none has more, vipLevel
				// stays at realLevel, which F_IsMaxCountVipLevel treats as already at the top.
				if (count > curCount) {
					vipLevel = item.Value.q_level;
					break;
				}
			}
			return vipLevel;
		}

		public bool F_IsMaxCountVipLevel (EM_WinType pType)
		{
			// True when no record offers more entries for this window type than the current level.
			int nextLevel = F_GetNextVipLevel (pType);
			if (nextLevel == m_VipInfo.realLevel) {
				return true;
			} else {
				return false;
			}
		}

		public int F_GetVipExpAdd ()
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			// Integer division by 100, so 250 gives 2. The result is 0 once VIP time runs out.
			int exp = vip.q_magic_exp / 100;
			exp = F_IsVipOverdue () ? exp : 0;
			return exp;
		}

		public int F_GetBaseRate ()
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (0);
			// Level-0 transaction value divided by 100, truncated.
			return  vip.q_transaction / 100;

		}

		public int F_GetReduceRateVipLevel ()
		{
			int baseRate = F_GetBaseRate ();
			// The first record in map order whose truncated rate is below the level-0 rate. It
			// returns 0 when there is none, in which case F_IsCanReduceRate is true for any
			// realLevel of 0 or more.
			foreach (var item in DBMgr.GetInstance().V_CVIPConfigDB.M_map) {
				int rate = item.Value.q_transaction / 100;
				if (rate < baseRate) {
					return item.Value.q_level;
				} 
			}
			return 0;
		}

		public int F_GetReduceRate ()
		{
			int vipLevel = F_GetReduceRateVipLevel ();
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (vipLevel);
			return vip.q_transaction / 100;
		}

		public bool F_IsCanReduceRate ()
		{
			int reduceRateLevel = F_GetReduceRateVipLevel ();
			// A plain level comparison; it does not check whether VIP time remains.
			return m_VipInfo.realLevel >= reduceRateLevel;
		}

		public bool F_IsAutoBannerTask ()
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			// Needs both remaining VIP time and a nonzero q_auto_bannertask at realLevel.
			return F_IsVipOverdue () && vip.q_auto_bannertask != 0;
		}

		public bool F_FreeNoticeTimeLost ()
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			// True when this level's q_call is 0 and the system setting V_TimeLost is on.
			return vip.q_call == 0 && SystemSettingMgr.GetInstance().V_Model.V_TimeLost;
		}

		public bool F_IsCanFreeTransfer ()
		{

			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			// Needs remaining VIP time and a positive q_transfer at realLevel.
			return F_IsVipOverdue () && vip.q_transfer > 0;
		}

		public static int GetStringLineNumber (string pStr)
		{
			// The result is the number of '\n'-separated parts plus one. Example: "a\nb" splits
			// into 2 parts and returns 3.
			string[] parts = Regex.Split (pStr, "\n", RegexOptions.IgnoreCase);
			int lineNumber = parts.Length + 1;
			return lineNumber;
		}

	

		/// <summary>
		/// Fs the get pray count vip.
		/// </summary>
		/// <param name="pCount">P count.</param>
		/// <param name="isGold">If set to <c>true</c> is gold.</param>
		public int F_GetAddPrayCountVip (out int pCount, bool isGold)
		{ 
			// pCount is set to 0 first so that it has a value when no higher level exists.
			pCount = 0;
			int vipLevel = m_VipInfo.realLevel;
			int count = 0;
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (vipLevel);
			int oldCount = 0;
			int tempCount = 0;
			if (isGold) {
				oldCount = vip.q_pray_gold;
			} else {
				oldCount = vip.q_pray;
			}
			// The first record in map order whose pray count (gold or exp) beats the current
			// level's gives its level and the difference. Example: current 3, that record 5, so
			// pCount is 2. With no such record, realLevel is returned.
			foreach (var item in DBMgr.GetInstance().V_CVIPConfigDB.M_map) {
				if (isGold) {
					tempCount = item.Value.q_pray_gold;
				} else {
					tempCount = item.Value.q_pray;
				}
				if (tempCount > oldCount) {
					vipLevel = item.Value.q_level;
					count = tempCount - oldCount;
					pCount = count;
					break;
				}

			}
			return vipLevel;
		}

		void F_TiggerFlyGuild ()
		{
			// Only stage 1 or 2 triggers the guide.
			if (m_VipInfo.stage > 0 && (int)m_VipInfo.stage < 3) {
				TaskMgr.GetInstance ().v_net.F_ShoeGuide (true, 0);
			}
		}






		/// <summary>
		/// Adds the vip buff to buff list.
		/// 
		/// 如果vip等级达到第4级，添加buff_id=4023，否则添加buff_id=4022
		/// </summary>
		public void F_AddVipBuffToBuffList ()
		{
			// Open VIP, or stage 1, plus remaining time: realLevel 4 or above swaps buff 4022 for
			// 4023, and 1 to 3 adds 4022. Either way the buff's remaining time equals the VIP
			// remaining time.
			if (F_IsOpenVip () || m_VipInfo.stage == 1) {
				if (F_IsVipOverdue ()) {
					int vipLevel = m_VipInfo.realLevel;
					if (vipLevel >= 4) {

						CBuffItem buffItem2 = new CBuffItem (4023);
						buffItem2.V_RemainTime = F_GetVipRemainTime ();

						BattleMgr.GetInstance ().V_UserModel.F_DelBuff (4022L);
						BattleMgr.GetInstance ().V_UserModel.F_AddBuff (buffItem2);
						return;
					} else if (vipLevel > 0 && vipLevel < 4) {
						CBuffItem buffItem1 = new CBuffItem (4022);
						buffItem1.V_RemainTime = F_GetVipRemainTime ();

						BattleMgr.GetInstance ().V_UserModel.F_AddBuff (buffItem1);
						return;
					}
				}
			}
			// Reached when VIP is closed, the time has expired, or realLevel is 0 or below; both
			// buffs are removed.
			BattleMgr.GetInstance ().V_UserModel.F_DelBuff (4022L);
			BattleMgr.GetInstance ().V_UserModel.F_DelBuff (4023L);
		}

		public int F_GetExpPrayCount ()
		{
			int vipLevel = 0;
			// Both pray getters use the level-0 record unless VIP time remains.
			if (F_IsVipOverdue ()) {
				vipLevel = m_VipInfo.realLevel;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (vipLevel);
			return vip.q_pray;
		}

		public int F_GetGoldPrayCount ()
		{
			int vipLevel = 0;
			if (F_IsVipOverdue ()) {
				vipLevel = m_VipInfo.realLevel;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (vipLevel);
			return vip.q_pray_gold;
		}

		public int F_GetExpRoundCount ()
		{
			int vipLevel = 0;
			if (F_IsVipOverdue ()) {
				vipLevel = m_VipInfo.realLevel;
			}
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (vipLevel);
			// Reads the part before the first underscore of q_black_door, which F_SplitQMagicruins
			// drops. Example: "1_3;4" gives 1.
			string[] infos = vip.q_black_door.Split('_');
			if (infos.Length > 0) {
				return int.Parse(infos[0]);
			}
			return 0;
		}

		public void F_Release ()
		{
			// Only the open flag is cleared; the level, counts and remaining time stay in place.
			m_VipInfo.open = false;
		}

		public int F_GetTempleTotalCount ()
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			// The VIP bonus counts only while time remains and is added to the base count in
			// global config entry 71.
			int addCount = vip.q_forbidden_area;
			if (!F_IsVipOverdue ()) {
				addCount = 0;
			}
			int baseCount = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig (71).q_int_value;
			return baseCount + addCount;
		}
		/// <summary>
		/// 获取失落神塔 可进入副本的总数
		/// </summary>
		/// <returns>The lost tower total count.</returns>
		/// <param name="dungeonId">Dungeon identifier.</param>
		public int F_GetLostTowerTotalCount(int dungeonId)
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			// The dungeon's q_manual_num plus q_lost_tower, with the VIP part applied only while
			// time remains.
			int addCount = vip.q_lost_tower;
			if (!F_IsVipOverdue ()) {
				addCount = 0;
			}
			CDungeonBase dungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungeonId);
			int baseCount = dungeonBase.q_manual_num;
			return baseCount + addCount;
		}

		public bool F_IsVipExtraMax ()
		{
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			// True when no config record has more lost-tower entries than the current level.
			foreach (var item in DBMgr.GetInstance().V_CVIPConfigDB.M_map) {
				if (item.Value.q_lost_tower > vip.q_lost_tower) {
					return false;
				}
			}
			return true;
		}

		public int F_GetLuckTotalCount ()
		{
			int count = 0;
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			if (vip != null) {
				// The first '_' part of q_lucky_draw; 0 when there is no record for realLevel.
				var results = vip.q_lucky_draw.Split ('_');
				count = int.Parse (results [0]);
			}
			return count;

		}

		public int F_GetNextLuckTotalCount ()
		{
			int count = 0;
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			if (vip != null) {
				var results = vip.q_lucky_draw.Split ('_');
				// The second part names a level. When it is 0 or more and that record exists, the
				// count comes from that record's first part. A field without an underscore throws
				// IndexOutOfRangeException here.
				int vipId = int.Parse (results [1]);     // 下个vip等级
				if (vipId >= 0) {
					CVip vipNext = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (vipId);  
					if (vipNext != null) {
						var results2 = vipNext.q_lucky_draw.Split ('_');
						count = int.Parse (results2 [0]);
					}
				}
			}
			return count;
		}

		public int F_GetNextLuckVipLevel ()
		{
			int vipLevel = -1;
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId (m_VipInfo.realLevel);
			if (vip != null) {
				var results = vip.q_lucky_draw.Split ('_');
				 // Returns -1 when no record exists for realLevel.
				 vipLevel = int.Parse (results [1]);     // 下个vip等级
			}
			return vipLevel;
		}
	}
}
