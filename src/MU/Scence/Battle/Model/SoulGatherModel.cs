using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle.Model
{
	/// <summary>
	/// Soul gather state from the 7314xx replies: the soul attributes in the bag (keyed by id), the
	/// embedded ones (keyed by hole position), the enabled holes and the stone/exp counters. Every
	/// change raises the matching EM_SoulGatherEvent.
	/// </summary>
	public class SoulGatherModel : Core.MVC.Model
	{
		/// <summary>
		/// No reply carries the soul bag's capacity and no config row names it; the only number the
		/// client has is global config 727, the free-slot count WinDungeonRound compares
		/// GetLeftBagNum against. It is taken as the capacity (assumption).
		/// </summary>
		private const int BAG_CAPACITY_GLOBAL_ID = 727;

		private Dictionary<long, SoulAttributeInfo> m_PackDict = new Dictionary<long, SoulAttributeInfo>();
		private Dictionary<int, SoulAttributeInfo> m_EmbedDict = new Dictionary<int, SoulAttributeInfo>();
		private List<int> m_EnabledHoles = new List<int>();
		private int m_SoulStone;
		private int m_SoulExp;
		private int m_PromoteStone;
		private bool m_AutoSwallow;
		private int m_SwallowSetting;
		private int m_BagCapacity = -1;

		/// <summary>
		/// Set when the player chose to clear the soul bag (before entering the exp dungeon); the
		/// resolve page opens when it sees it.
		/// </summary>
		public bool V_NeedOpenResolve { get; set; }

		public Dictionary<long, SoulAttributeInfo> V_PackInfos { get { return m_PackDict; } }
		public Dictionary<int, SoulAttributeInfo> V_EmbedInfos { get { return m_EmbedDict; } }
		public List<int> V_EnabledHoles { get { return m_EnabledHoles; } }
		public int V_SoulStone { get { return m_SoulStone; } }
		public int V_SoulExp { get { return m_SoulExp; } }
		public int V_PromoteStone { get { return m_PromoteStone; } }
		public bool V_AutoSwallow { get { return m_AutoSwallow; } }

		/// <summary>
		/// Auto-swallow quality setting echoed by the server.
		/// </summary>
		public int V_SwallowSetting
		{
			get { return m_SwallowSetting; }
			set
			{
				m_SwallowSetting = value;
				Refresh(EM_SoulGatherEvent.UpdateColorSetting, m_SwallowSetting);
			}
		}

		private int BagCapacity
		{
			get
			{
				if (m_BagCapacity < 0)
				{
					CGlobal cfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(BAG_CAPACITY_GLOBAL_ID);
					if (cfg == null)
						return 0;
					m_BagCapacity = cfg.q_int_value;
				}
				return m_BagCapacity;
			}
		}

		/// <summary>
		/// Free soul bag slots: capacity minus the souls in the bag (negative when over-full).
		/// </summary>
		public int GetLeftBagNum()
		{
			return BagCapacity - m_PackDict.Count;
		}

		/// <summary>
		/// Replaces the whole state from the full info reply.
		/// </summary>
		public void F_SetAllInfo(ResAllSoulAttributeInfoMessage msg)
		{
			m_EnabledHoles = new List<int>(msg.enabledHoles);
			m_EmbedDict.Clear();
			for (int i = 0; i < msg.embedInfos.Count; i++)
			{
				SoulAttributeInfo info = msg.embedInfos[i];
				m_EmbedDict[info.position] = info;
			}
			m_PackDict.Clear();
			for (int i = 0; i < msg.packInfos.Count; i++)
			{
				SoulAttributeInfo info = msg.packInfos[i];
				m_PackDict[info.id] = info;
			}
			m_SoulStone = msg.soulStone;
			m_SoulExp = msg.soulExp;
			m_AutoSwallow = msg.autoSwallow;
			m_PromoteStone = msg.promoteStone;
			Refresh(EM_SoulGatherEvent.UpdateAllSoulAttributeInfo);
		}

		/// <summary>
		/// Holes and counters changed (the lists of souls are untouched).
		/// </summary>
		public void F_SetMisc(ResSoulAttributeMiscChangedMessage msg)
		{
			m_EnabledHoles = new List<int>(msg.enabledHoles);
			m_SoulStone = msg.soulStone;
			m_SoulExp = msg.soulExp;
			m_AutoSwallow = msg.autoSwallow;
			m_PromoteStone = msg.promoteStone;
			Refresh(EM_SoulGatherEvent.UpdateSoulMisInfo);
		}

		/// <summary>
		/// The hole at position now holds soul id (modelId); id 0 means the hole was emptied.
		/// </summary>
		public void F_EmbedChanged(int position, long id, int modelId)
		{
			if (id == 0)
			{
				m_EmbedDict.Remove(position);
			}
			else
			{
				m_EmbedDict[position] = new SoulAttributeInfo { position = position, id = id, modelId = modelId };
			}
			Refresh(EM_SoulGatherEvent.UPdateSoulEmbledInfo, position);
		}

		/// <summary>
		/// Souls entering the bag; an id already held is overwritten.
		/// </summary>
		public void F_PackAdd(List<SoulAttributeInfo> infos)
		{
			if (infos == null || infos.Count == 0)
				return;
			for (int i = 0; i < infos.Count; i++)
			{
				m_PackDict[infos[i].id] = infos[i];
			}
			Refresh(EM_SoulGatherEvent.UpdateSoulIn, infos);
			Refresh(EM_SoulGatherEvent.UpdateSoulInbagInfo);
		}

		/// <summary>
		/// Souls leaving the bag; when they were swallowed by an upgrade the upgrade event is raised
		/// as well.
		/// </summary>
		public void F_PackRemove(List<long> ids, bool isSwallow)
		{
			for (int i = 0; i < ids.Count; i++)
			{
				m_PackDict.Remove(ids[i]);
			}
			Refresh(EM_SoulGatherEvent.UpdateSoulInbagInfo);
			if (isSwallow)
			{
				Refresh(EM_SoulGatherEvent.UpdateSoulUpGradeInf, ids);
			}
		}

		/// <summary>
		/// A degradation (resolve) finished; the event carries what it gave back: stone, exp and
		/// promote stone.
		/// </summary>
		public void F_OnResolve(int stoneNum, int expNum, int promoteStoneNum)
		{
			Refresh(EM_SoulGatherEvent.UpdateSoulResolve, stoneNum, expNum, promoteStoneNum);
		}
	}
}
