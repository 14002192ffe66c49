using System.Collections.Generic;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle.Model
{
	/// <summary>
	/// Soul relics (horcruxes) the server reports (one HorcruxBean per activated relic) and the
	/// four relic coins (low, middle, high, extra; the order of ResHorcruxPanelMessage.coins and
	/// of the currency types 1-4 in q_coin). A relic can be upgraded when a next level exists and
	/// the bag holds the current level's q_item ("itemId" or "itemId_num") and the coin named by
	/// q_coin ("type_amount"); any such relic lights the horcrux red dot.
	/// </summary>
	public class HorcruxModel : Core.MVC.Model
	{
		private List<HorcruxBean> m_ServerHorcruxList = new List<HorcruxBean>();
		private bool m_bRedState;

		public long V_lowIcionNum;
		public long V_midIcionNum;
		public long V_highIcionNum;
		public long V_extraCoinNum;

		public List<HorcruxBean> V_serverHorcruxList
		{
			get { return m_ServerHorcruxList; }
			set
			{
				m_ServerHorcruxList = value ?? new List<HorcruxBean>();
				Refresh(EM_HorcruxEvent.UpdateServerHorcruxList);
				F_FreshRedState();
			}
		}

		public bool V_bRedState
		{
			get { return m_bRedState; }
		}

		public HorcruxBean F_GetHorcruxRecord(int id)
		{
			for (int i = 0; i < m_ServerHorcruxList.Count; i++)
			{
				if (m_ServerHorcruxList[i].id == id)
					return m_ServerHorcruxList[i];
			}
			return null;
		}

		/// <summary>
		/// Replaces the stored record of the same id, or adds it.
		/// </summary>
		public void F_UpdateServerInfo(HorcruxBean pInfo)
		{
			if (pInfo == null)
				return;
			for (int i = 0; i < m_ServerHorcruxList.Count; i++)
			{
				if (m_ServerHorcruxList[i].id == pInfo.id)
				{
					m_ServerHorcruxList[i] = pInfo;
					F_FreshRedState();
					return;
				}
			}
			m_ServerHorcruxList.Add(pInfo);
			F_FreshRedState();
		}

		/// <summary>
		/// Sets the four coin balances from the panel reply (missing entries become 0).
		/// </summary>
		public void UpdateIcion(List<long> coins)
		{
			V_lowIcionNum = F_Get(coins, 0);
			V_midIcionNum = F_Get(coins, 1);
			V_highIcionNum = F_Get(coins, 2);
			V_extraCoinNum = F_Get(coins, 3);
			F_FreshRedState();
		}

		/// <summary>
		/// Adds the coins gained by resolving items, in the same order.
		/// </summary>
		public void UpdateAddIcion(List<int> gainCoins)
		{
			if (gainCoins == null)
				return;
			if (gainCoins.Count > 0) V_lowIcionNum += gainCoins[0];
			if (gainCoins.Count > 1) V_midIcionNum += gainCoins[1];
			if (gainCoins.Count > 2) V_highIcionNum += gainCoins[2];
			if (gainCoins.Count > 3) V_extraCoinNum += gainCoins[3];
			Refresh(EM_HorcruxEvent.UpdateServerHorcruxList);
			F_FreshRedState();
		}

		static long F_Get(List<long> list, int i)
		{
			return list != null && i < list.Count ? list[i] : 0;
		}

		/// <summary>
		/// Balance of coin type 1-4 as written in q_coin; other types hold nothing.
		/// </summary>
		public long F_GetCoinNum(int type)
		{
			switch (type)
			{
				case 1: return V_lowIcionNum;
				case 2: return V_midIcionNum;
				case 3: return V_highIcionNum;
				case 4: return V_extraCoinNum;
			}
			return 0;
		}

		/// <summary>
		/// Colour tag of an enchant attribute by its progress toward its maximum (percent):
		/// white, green, blue, purple, then orange at 100.
		/// </summary>
		public string F_GetColorByProgress(int progress)
		{
			if (progress >= 100)
				return "[ff9600]";
			if (progress >= 75)
				return "[c800ff]";
			if (progress >= 50)
				return "[00c0ff]";
			if (progress >= 25)
				return "[1eff00]";
			return "[ffffff]";
		}

		public bool F_HasAttrById(int attrNo, List<HorcruxEnchantAttrBean> attrs)
		{
			if (attrs == null)
				return false;
			for (int i = 0; i < attrs.Count; i++)
			{
				if (attrs[i].attrNo == attrNo)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The relic whose next upgrade (at its current level; level 0 for a relic not yet
		/// activated) costs this item, or null when no relic needs it.
		/// </summary>
		public CHorcruxBase F_ChckItemResolveIsNeed(int modelId)
		{
			List<CHorcruxBase> list = DBMgr.GetInstance().V_HorcruxConfigDB.F_GetHorcruxBaseList();
			if (list == null)
				return null;
			for (int i = 0; i < list.Count; i++)
			{
				HorcruxBean record = F_GetHorcruxRecord(list[i].q_id);
				int lv = record != null ? record.level : 0;
				CHorcruxLevup cur = DBMgr.GetInstance().V_HorcruxConfigDB.F_GetHorcruxLevup(list[i].q_id, lv);
				CHorcruxLevup next = DBMgr.GetInstance().V_HorcruxConfigDB.F_GetHorcruxLevup(list[i].q_id, lv + 1);
				int itemId, num;
				if (cur != null && next != null && F_ParseItem(cur.q_item, out itemId, out num) && itemId == modelId)
					return list[i];
			}
			return null;
		}

		/// <summary>
		/// Resolve materials no relic needs are selected for resolving by default.
		/// </summary>
		public bool F_IsDefalutResolve(int modelId)
		{
			return F_ChckItemResolveIsNeed(modelId) == null;
		}

		public bool F_CanUpgrade(HorcruxBean record)
		{
			CHorcruxLevup cur = DBMgr.GetInstance().V_HorcruxConfigDB.F_GetHorcruxLevup(record.id, record.level);
			CHorcruxLevup next = DBMgr.GetInstance().V_HorcruxConfigDB.F_GetHorcruxLevup(record.id, record.level + 1);
			if (cur == null || next == null)
				return false;
			int itemId, num;
			if (F_ParseItem(cur.q_item, out itemId, out num) && BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId) < num)
				return false;
			if (!string.IsNullOrEmpty(cur.q_coin))
			{
				string[] coin = cur.q_coin.Split('_');
				int type, amount;
				if (coin.Length > 1 && int.TryParse(coin[0], out type) && int.TryParse(coin[1], out amount) && F_GetCoinNum(type) < amount)
					return false;
			}
			return true;
		}

		static bool F_ParseItem(string item, out int itemId, out int num)
		{
			itemId = 0;
			num = 1;
			if (string.IsNullOrEmpty(item))
				return false;
			string[] parts = item.Split('_');
			if (!int.TryParse(parts[0], out itemId))
				return false;
			if (parts.Length > 1)
				int.TryParse(parts[1], out num);
			return true;
		}

		public void F_FreshRedState()
		{
			bool red = false;
			for (int i = 0; i < m_ServerHorcruxList.Count && !red; i++)
			{
				red = F_CanUpgrade(m_ServerHorcruxList[i]);
			}
			m_bRedState = red;
			FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip((EM_FunctionType)(int)EM_QFunction.QFHorcrux, red);
		}
	}
}
