using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;

namespace MU.Scence.Battle.Model
{
	/// <summary>
	/// The new artifacts (fetishes) of the player, as the server's fetish messages give them: the
	/// artifact bag, the artifacts embedded per kind (kinds are 1-based), which kinds are unlocked
	/// (unlockFetishs[kind - 1] == 1), the unlock step and the strengthens left. Changes raise
	/// EM_ArtifactEvent for the artifact panel and the strengthen panel. Artifacts gained with the
	/// "new" flag stay marked until the panel is closed (F_RewmoveNewTip).
	/// </summary>
	public class NewArtifactModel : Core.MVC.Model
	{
		/// <summary>Cells the artifact bag draws; more artifacts than this still get a cell each.</summary>
		public const int BAG_CELL_NUM = 100;

		private int m_UnlockStep;
		private int m_StrengNum;
		private List<CEquipItem> m_FetishPack = new List<CEquipItem>();
		private List<int> m_UnlockFetishs = new List<int>();
		private List<CEquipItem> m_EmbedFetishs = new List<CEquipItem>();
		private HashSet<long> m_NewIds = new HashSet<long>();
		private bool m_HasRedTip;

		public int V_unlockStep
		{
			get { return m_UnlockStep; }
			set
			{
				m_UnlockStep = value;
				Refresh(EM_ArtifactEvent.UpdateArtifactOpenLockInfo);
			}
		}

		/// <summary>Strengthens left today.</summary>
		public int V_strengNum
		{
			get { return m_StrengNum; }
			set { m_StrengNum = value; }
		}

		public List<CEquipItem> fetishPack
		{
			get { return m_FetishPack; }
			set
			{
				m_FetishPack = value ?? new List<CEquipItem>();
				Refresh(EM_ArtifactEvent.UpdateArtifactBagInfo);
			}
		}

		public List<int> unlockFetishs
		{
			get { return m_UnlockFetishs; }
			set
			{
				m_UnlockFetishs = value ?? new List<int>();
				Refresh(EM_ArtifactEvent.UpdateArtifactOpenLockInfo);
			}
		}

		public List<CEquipItem> embedFethis
		{
			get { return m_EmbedFetishs; }
			set
			{
				m_EmbedFetishs = value ?? new List<CEquipItem>();
				Refresh(EM_ArtifactEvent.UpdateArtifactEmbledInfo);
			}
		}

		/// <summary>Whether the artifact button should show its dot (see F_ShowRedTip).</summary>
		public bool V_HasRedTip
		{
			get { return m_HasRedTip; }
		}

		public CEquipItem F_CreateEquipItem(ItemInfo pInfo)
		{
			return pInfo != null ? new CEquipItem(pInfo) : null;
		}

		public List<CEquipItem> F_CreateEquipItems(List<ItemInfo> pInfos)
		{
			List<CEquipItem> items = new List<CEquipItem>();
			if (pInfos != null)
			{
				for (int i = 0; i < pInfos.Count; i++)
				{
					CEquipItem item = F_CreateEquipItem(pInfos[i]);
					if (item != null)
					{
						items.Add(item);
					}
				}
			}
			return items;
		}

		/// <summary>The artifact table row of an artifact (its kind and culture), or null.</summary>
		public CFetish F_GetFetishCfg(CEquipItem pItem)
		{
			return pItem != null && pItem.V_Cfg != null ? DBMgr.GetInstance().V_NewArtifactDB.GetFetishById(pItem.V_Cfg.q_id) : null;
		}

		public int F_GetKind(CEquipItem pItem)
		{
			CFetish cfg = F_GetFetishCfg(pItem);
			return cfg != null ? cfg.q_kind : 0;
		}

		/// <summary>An artifact was embedded in the kind's slot (replacing what was there); it leaves the bag.</summary>
		public void F_UpdateEmbledByPosANdInfo(int pKind, CEquipItem pItem)
		{
			if (pItem == null)
			{
				return;
			}
			m_EmbedFetishs.RemoveAll(e => e.V_ID == pItem.V_ID || F_GetKind(e) == pKind);
			m_EmbedFetishs.Add(pItem);
			bool bagChanged = m_FetishPack.RemoveAll(e => e.V_ID == pItem.V_ID) > 0;
			Refresh(EM_ArtifactEvent.UpdateArtifactEmbledInfo, pKind);
			if (bagChanged)
			{
				Refresh(EM_ArtifactEvent.UpdateArtifactBagInfo);
			}
			F_ShowRedTip();
		}

		/// <summary>The kind's artifact was taken off; it goes back to the bag.</summary>
		public void F_RemoveEmbledByPosANdInfo(int pKind, CEquipItem pItem)
		{
			m_EmbedFetishs.RemoveAll(e => (pItem != null && e.V_ID == pItem.V_ID) || F_GetKind(e) == pKind);
			if (pItem != null && !m_FetishPack.Exists(e => e.V_ID == pItem.V_ID))
			{
				m_FetishPack.Add(pItem);
				Refresh(EM_ArtifactEvent.UpdateArtifactBagInfo);
			}
			Refresh(EM_ArtifactEvent.UpdateArtifactEmbledInfo, pKind);
			F_ShowRedTip();
		}

		/// <summary>A strengthen result: the artifact (in the bag when pLocation is 1, embedded otherwise) is replaced.</summary>
		public void F_UpdateStrengthInfo(int pLocation, CEquipItem pItem)
		{
			if (pItem == null)
			{
				return;
			}
			List<CEquipItem> list = pLocation == 1 ? m_FetishPack : m_EmbedFetishs;
			int idx = list.FindIndex(e => e.V_ID == pItem.V_ID);
			if (idx >= 0)
			{
				list[idx] = pItem;
			}
			else
			{
				list.Add(pItem);
			}
			Refresh(EM_ArtifactEvent.UpdateArtifactStrengthInfo, pItem);
			Refresh(pLocation == 1 ? EM_ArtifactEvent.UpdateArtifactBagInfo : EM_ArtifactEvent.UpdateArtifactEmbledInfo);
		}

		public void F_RemoveBagArtifact(List<long> pIds)
		{
			if (pIds == null || pIds.Count == 0)
			{
				return;
			}
			m_FetishPack.RemoveAll(e => pIds.Contains(e.V_ID));
			for (int i = 0; i < pIds.Count; i++)
			{
				m_NewIds.Remove(pIds[i]);
			}
			Refresh(EM_ArtifactEvent.RemoveArtifactItemInfo, pIds);
			Refresh(EM_ArtifactEvent.UpdateArtifactBagInfo);
			F_ShowRedTip();
		}

		public void F_AddNewIntoBag(CEquipItem pItem)
		{
			if (pItem == null)
			{
				return;
			}
			AddToBag(pItem);
			Refresh(EM_ArtifactEvent.UpdateArtifactBagInfo);
			F_ShowRedTip();
		}

		/// <summary>Artifacts gained; pIsNew marks them new until the panel clears the marks.</summary>
		public void F_AddNewBagArtifact(List<CEquipItem> pItems, bool pIsNew)
		{
			if (pItems == null || pItems.Count == 0)
			{
				return;
			}
			for (int i = 0; i < pItems.Count; i++)
			{
				AddToBag(pItems[i]);
				if (pIsNew)
				{
					m_NewIds.Add(pItems[i].V_ID);
				}
			}
			Refresh(EM_ArtifactEvent.AddArtifactItemInfo, pItems);
			Refresh(EM_ArtifactEvent.UpdateArtifactBagInfo);
			F_ShowRedTip();
		}

		private void AddToBag(CEquipItem pItem)
		{
			int idx = m_FetishPack.FindIndex(e => e.V_ID == pItem.V_ID);
			if (idx >= 0)
			{
				m_FetishPack[idx] = pItem;
			}
			else
			{
				m_FetishPack.Add(pItem);
			}
		}

		/// <summary>The kind's slot was unlocked (1) or locked (other values).</summary>
		public void OpenPos(int pKind, int pUnlock)
		{
			if (pKind < 1)
			{
				return;
			}
			while (m_UnlockFetishs.Count < pKind)
			{
				m_UnlockFetishs.Add(0);
			}
			m_UnlockFetishs[pKind - 1] = pUnlock;
			Refresh(EM_ArtifactEvent.UpdateArtifactOpenLockInfo, pKind);
			F_ShowRedTip();
		}

		public bool F_IsUnlock(int pKind)
		{
			return pKind >= 1 && pKind <= m_UnlockFetishs.Count && m_UnlockFetishs[pKind - 1] == 1;
		}

		public bool F_IsNew(long pId)
		{
			return m_NewIds.Contains(pId);
		}

		/// <summary>
		/// Recomputes the dot: on while a new artifact is unseen, or while an unlocked slot is empty
		/// and the bag holds an artifact of its kind.
		/// </summary>
		public bool F_ShowRedTip()
		{
			bool show = m_NewIds.Count > 0;
			for (int kind = 1; !show && kind <= m_UnlockFetishs.Count; kind++)
			{
				if (F_IsUnlock(kind) && GetHasEmbedInfoByKind(kind) == null && m_FetishPack.Exists(e => F_GetKind(e) == kind))
				{
					show = true;
				}
			}
			m_HasRedTip = show;
			return show;
		}

		/// <summary>The artifact panel was closed: the new marks are seen.</summary>
		public void F_RewmoveNewTip()
		{
			if (m_NewIds.Count == 0)
			{
				return;
			}
			m_NewIds.Clear();
			F_ShowRedTip();
		}

		public int F_GetMaxArtifactBagNum()
		{
			return m_FetishPack.Count > BAG_CELL_NUM ? m_FetishPack.Count : BAG_CELL_NUM;
		}

		/// <summary>
		/// The bag's artifacts that pass the filters — tier (q_equip_steplv, 0 any), culture (-1
		/// any), kind (0 any), quality (-1 any), strengthen level (-1 any) — new ones first, then
		/// by quality, tier and level, highest first.
		/// </summary>
		public List<CEquipItem> GetShowListByCondition(int pJieShu, int pPeiYang, int pBuWei, int pQuality, int pStrengLv)
		{
			List<CEquipItem> list = new List<CEquipItem>();
			for (int i = 0; i < m_FetishPack.Count; i++)
			{
				CEquipItem item = m_FetishPack[i];
				if (item == null || item.V_Cfg == null)
				{
					continue;
				}
				CFetish cfg = F_GetFetishCfg(item);
				if (pJieShu != 0 && item.V_Cfg.q_equip_steplv != pJieShu)
				{
					continue;
				}
				if (pPeiYang != -1 && (cfg == null || cfg.q_culture != pPeiYang))
				{
					continue;
				}
				if (pBuWei != 0 && (cfg == null || cfg.q_kind != pBuWei))
				{
					continue;
				}
				if (pQuality != -1 && item.V_Quality != pQuality)
				{
					continue;
				}
				if (pStrengLv != -1 && item.V_StrengLv != pStrengLv)
				{
					continue;
				}
				list.Add(item);
			}
			list.Sort((a, b) =>
			{
				int outcome = F_IsNew(b.V_ID).CompareTo(F_IsNew(a.V_ID));
				if (outcome != 0) return outcome;
				outcome = b.V_Quality.CompareTo(a.V_Quality);
				if (outcome != 0) return outcome;
				outcome = b.V_Cfg.q_equip_steplv.CompareTo(a.V_Cfg.q_equip_steplv);
				if (outcome != 0) return outcome;
				return b.V_StrengLv.CompareTo(a.V_StrengLv);
			});
			return list;
		}

		/// <summary>The artifact embedded in the kind's slot, or null.</summary>
		public CEquipItem GetHasEmbedInfoByKind(int pKind)
		{
			return m_EmbedFetishs.Find(e => F_GetKind(e) == pKind);
		}

		/// <summary>The tier filter's choices: 0 (all) and each tier the bag holds, rising.</summary>
		public List<int> GetShowJieshuList()
		{
			List<int> list = new List<int> { 0 };
			for (int i = 0; i < m_FetishPack.Count; i++)
			{
				CEquipItem item = m_FetishPack[i];
				if (item != null && item.V_Cfg != null && !list.Contains(item.V_Cfg.q_equip_steplv))
				{
					list.Add(item.V_Cfg.q_equip_steplv);
				}
			}
			list.Sort();
			return list;
		}

		/// <summary>Whether the artifact is embedded.</summary>
		public bool HasEquip(long pId)
		{
			return m_EmbedFetishs.Exists(e => e.V_ID == pId);
		}
	}
}
