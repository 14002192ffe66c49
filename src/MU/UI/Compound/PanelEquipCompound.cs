using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.Compound
{
	/// <summary>
	/// Equipment page of the compound window (EM_CompoundPage.Equip). Its type entries
	/// (EquipCompoundItemView) pick an equipment type; the recipe list then shows the recipes of
	/// this page (tabs_type = the page) whose item_type ("equipType_order") names that type, in
	/// their order, up to the hero's level, and selects the first.
	/// </summary>
	public class PanelEquipCompound : CompoundSubWinBase
	{
		private int m_EquType = -1;

		public int V_EquType
		{
			get { return m_EquType; }
		}

		void OnEnable()
		{
			BaseWindow iwin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCompound);
			WinCompound win = iwin as WinCompound;
			if (win != null)
			{
				win.F_SetCurPage(EM_CompoundPage.Equip);
				win.F_SetSubWin(this);
			}
		}

		public void F_SetEquType(int pEquType)
		{
			if (pEquType == m_EquType)
			{
				return;
			}
			m_EquType = pEquType;
			ClearTree();
			List<int> ids = GetRecipeIds(pEquType);
			if (ids.Count == 0)
			{
				return;
			}
			Dictionary<int, List<int>> datas = new Dictionary<int, List<int>>();
			datas[pEquType] = ids;
			F_InitTree(null, datas);
			F_SetSelectCompoundID(ids[0]);
		}

		/// <summary>Recipe ids of the page for an equipment type, ordered by the order part of item_type.</summary>
		private List<int> GetRecipeIds(int pEquType)
		{
			int heroLv = BattleMgr.GetInstance().V_UserModel.V_Level;
			List<KeyValuePair<int, int>> found = new List<KeyValuePair<int, int>>();
			foreach (KeyValuePair<int, CEquipCompose> pair in DBMgr.GetInstance().V_CompoundDB.F_GetCacheDict())
			{
				CEquipCompose cfg = pair.Value;
				if (cfg.tabs_type != (int)EM_CompoundPage.Equip || (cfg.q_level > 0 && cfg.q_level > heroLv)
					|| string.IsNullOrEmpty(cfg.item_type))
				{
					continue;
				}
				string[] arr = cfg.item_type.Split('_');
				int type, order = 0;
				if (!int.TryParse(arr[0], out type) || type != pEquType)
				{
					continue;
				}
				if (arr.Length > 1)
				{
					int.TryParse(arr[1], out order);
				}
				found.Add(new KeyValuePair<int, int>(order, pair.Key));
			}
			found.Sort((a, b) => a.Key != b.Key ? a.Key.CompareTo(b.Key) : a.Value.CompareTo(b.Value));
			List<int> ids = new List<int>();
			for (int i = 0; i < found.Count; i++)
			{
				ids.Add(found[i].Value);
			}
			return ids;
		}

		private void ClearTree()
		{
			if (m_Table != null)
			{
				Transform parent = m_Table.transform;
				for (int i = parent.childCount - 1; i >= 0; i--)
				{
					Destroy(parent.GetChild(i).gameObject);
				}
			}
			m_NodeDict.Clear();
			m_ParentNodeList.Clear();
			m_SelectParentNode = null;
			m_CompoundID = -1;
		}
	}
}
