using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.Compound
{
    /// <summary>
    /// 合成 window (EM_WinType.WinCompound). Each page (PanelYonghengCompound, ...) registers itself
    /// as the active sub-window when enabled (F_SetCurPage + F_SetSubWin); CompoundNetLogic hands
    /// the server's compound result to it (F_OnCompoundResult), which redraws the active page and
    /// plays the success sound.
    /// </summary>
    public class WinCompound : BaseWindow
    {
        private EM_CompoundPage m_CurPage = EM_CompoundPage.None;
        private CompoundSubWinBase m_SubWin;
        private List<CompoundSubWinBase> m_BuiltSubWins = new List<CompoundSubWinBase>();

        public EM_CompoundPage V_CurPage { get { return m_CurPage; } }
        public CompoundSubWinBase V_SubWin { get { return m_SubWin; } }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCompound;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void F_SetCurPage(EM_CompoundPage pPage)
        {
            m_CurPage = pPage;
        }

        /// <summary>
        /// The page shown now registers itself (after F_SetCurPage). The first time a page shows,
        /// its recipe list is built from the compound table (the equipment page builds its own
        /// per equipment type, F_SetEquType).
        /// </summary>
        public void F_SetSubWin(CompoundSubWinBase pSubWin)
        {
            m_SubWin = pSubWin;
            if (pSubWin != null && !(pSubWin is PanelEquipCompound) && !m_BuiltSubWins.Contains(pSubWin))
            {
                m_BuiltSubWins.Add(pSubWin);
                InitTree(pSubWin, m_CurPage);
            }
        }

        /// <summary>
        /// The page's recipes (tabs_type = the page) up to the hero's level, grouped by the first
        /// part of item_type ("group_order_name", as the rune page reads it): a group with a name
        /// is a category holding its recipes, the others are loose entries in their order.
        /// </summary>
        private void InitTree(CompoundSubWinBase pSubWin, EM_CompoundPage pPage)
        {
            int heroLv = BattleMgr.GetInstance().V_UserModel.V_Level;
            Dictionary<int, string> names = new Dictionary<int, string>();
            SortedDictionary<int, List<KeyValuePair<int, int>>> groups = new SortedDictionary<int, List<KeyValuePair<int, int>>>();
            foreach (KeyValuePair<int, CEquipCompose> pair in DBMgr.GetInstance().V_CompoundDB.F_GetCacheDict())
            {
                CEquipCompose cfg = pair.Value;
                if (cfg.tabs_type != (int)pPage || (cfg.q_level > 0 && cfg.q_level > heroLv) || string.IsNullOrEmpty(cfg.item_type))
                {
                    continue;
                }
                string[] arr = cfg.item_type.Split('_');
                int group, order = 0;
                if (!int.TryParse(arr[0], out group))
                {
                    continue;
                }
                if (arr.Length > 1)
                {
                    int.TryParse(arr[1], out order);
                }
                if (arr.Length > 2 && !names.ContainsKey(group))
                {
                    names[group] = arr[2];
                }
                if (!groups.ContainsKey(group))
                {
                    groups[group] = new List<KeyValuePair<int, int>>();
                }
                groups[group].Add(new KeyValuePair<int, int>(order, pair.Key));
            }
            Dictionary<int, List<int>> datas = new Dictionary<int, List<int>>();
            foreach (KeyValuePair<int, List<KeyValuePair<int, int>>> group in groups)
            {
                group.Value.Sort((a, b) => a.Key != b.Key ? a.Key.CompareTo(b.Key) : a.Value.CompareTo(b.Value));
                List<int> ids = new List<int>();
                for (int i = 0; i < group.Value.Count; i++)
                {
                    ids.Add(group.Value[i].Value);
                }
                datas[group.Key] = ids;
            }
            if (datas.Count > 0)
            {
                pSubWin.F_InitTree(names, datas);
            }
        }

        /// <summary>
        /// Whether a pack item may go into an ingredient slot of the active page: not when the
        /// page already holds it in another slot (one item can't be used twice).
        /// </summary>
        public bool F_CanPutCastItem(long id)
        {
            PanelYonghengCompound yongheng = m_SubWin as PanelYonghengCompound;
            return yongheng == null || id <= 0 || !yongheng.F_HasEquip(id);
        }

        /// <summary>
        /// An ingredient slot was filled with pack item id (0: emptied); the active page
        /// recomputes what depends on its slots (the success chance).
        /// </summary>
        public void OnPutCastItem(long id)
        {
            PanelYonghengCompound yongheng = m_SubWin as PanelYonghengCompound;
            if (yongheng != null)
            {
                yongheng.OnPutCastItem(id);
            }
        }

        /// <summary>
        /// The active page shows the bag after the compound (materials used, result added).
        /// </summary>
        public void F_OnCompoundResult(bool pSuccess)
        {
            PanelYonghengCompound yongheng = m_SubWin as PanelYonghengCompound;
            if (yongheng != null)
            {
                yongheng.F_Refresh();
            }
            if (pSuccess)
            {
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.CommomComplete);
            }
        }
    }
}
