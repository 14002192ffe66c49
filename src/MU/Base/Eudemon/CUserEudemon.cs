/*
 * Player-side eudemon model that adds experience, skill levels, property values, use-once items,
 * per-step levels, an unlock candidate list and a list of newly obtained eudemon ids to the base.
 * Each refresh method replaces or updates its collection and then raises the matching eudemon
 * event. The new-eudemon list is read lazily from server-saved settings on first access. Each id
 * added through F_AddNewEudemon rewrites the whole saved string as '|' separated ids.
 */
using System.Collections.Generic;
using MU.Data.Net;
using MU.Define;
using MU.Manager;

namespace MU.Base.Eudemon
{
    public class CUserEudemon : CEudemonBase
    {
        private Dictionary<EM_EudemonProp, CEudemonAttr> m_PropDict = new Dictionary<EM_EudemonProp, CEudemonAttr>();
        private Dictionary<int, CEudemonAttrUseItem> m_UseOnceItems = new Dictionary<int, CEudemonAttrUseItem>();
        private Dictionary<int, int> m_Skills;
        private int m_Exp;

        private List<int> m_NewEudemonList = new List<int>();//新精灵id
        private bool m_HasReadNewEudemonConfig = false;

        private List<MagicbookStepInfo> m_EudemonStepList = new List<MagicbookStepInfo>();
        private Dictionary<int, int> m_EudemonStepInfos = new Dictionary<int, int>();

        private List<int> m_CanUnlockList = new List<int>();//可解锁列表

        public CUserEudemon()
        {
            m_Skills = new Dictionary<int, int>();
        }

        public CUserEudemon(int lv)
        {
            // Goes through the V_Lv setter, so LvChange is raised during construction when lv is
            // not 0.
            V_Lv = lv;
            m_Skills = new Dictionary<int, int>();
        }

        #region 精灵基础属性

        public int V_Exp 
        {
            get { return m_Exp; }
            set
            {
                // Unlike the base setters, the event is raised on every assignment, even when the
                // value is unchanged.
                m_Exp = value;
                Refresh(EM_EudemonEvent.EudemoExpChange);
            }
        }

        /// <summary>
        /// Returns the live dictionary of skill model id to level, not a copy.
        /// </summary>
        public Dictionary<int, int> V_Skills { get { return m_Skills; } }

        public CEudemonAttr F_GetPropVals(EM_EudemonProp key)
        {
            if (m_PropDict.ContainsKey(key))
            {
                return m_PropDict[key];
            }
            return null;
        }
        
        public void F_RefreshAllSkills(Dictionary<int,int> skills)
        {
            // Replaces the whole skill set: entries absent from the new dictionary are dropped,
            // then a single EudemonSkills event is raised.
            m_Skills.Clear();
            foreach (var item in skills.Keys)
            {
                m_Skills[item] = skills[item];
            }
            Refresh(EM_EudemonEvent.EudemonSkills);
        }

        public void F_RefreshEudemonSkillLv(int modelId, int lv)
        {
            // Adds or overwrites one skill's level; the event carries {modelId, lv} as its
            // arguments.
            m_Skills[modelId] = lv;
            Refresh(EM_EudemonEvent.EudemonSkillLvChange,new object[]{modelId,lv});
        }
        
        public void F_RefreshProps(List<CEudemonAttr> lst)
        {
            // Clears first, then each non-null entry raises its own EudemonAttrsChange event. So n
            // entries give up to n events, and an empty list clears old values but raises none.
            m_PropDict.Clear();
            for (int i = 0; i < lst.Count; i++)
            {
                F_RefreshProp(lst[i]);
            }
        }

        public void F_RefreshProp(CEudemonAttr obj)
        {
            if (obj == null)
            {
                return;
            }

            EM_EudemonProp key = obj.V_AttrKey;
            // A later entry with the same key replaces the earlier one.
            m_PropDict[key] = obj;

            Refresh(EM_EudemonEvent.EudemonAttrsChange);
        }

        #endregion

        #region 可使用的道具

        public void F_RefreAllhUseOnceItems(List<CEudemonAttrUseItem> lst)
        {
            m_UseOnceItems.Clear();
            for (int i = 0; i < lst.Count; i++)
            {
                CEudemonAttrUseItem item = lst[i];
                int modelId = item.V_ModelID;
                // Keyed by model id, so when two items share an id the later one wins; the single
                // event is raised after the whole list is stored.
                m_UseOnceItems[modelId] = item;
            }
            Refresh(EM_EudemonEvent.EuedemonUseOnceItems);
        }

        public Dictionary<int, CEudemonAttrUseItem> F_GetUseOnceItems()
        {
            // Returns the live dictionary, not a copy.
            return m_UseOnceItems;
        }

        public CEudemonAttrUseItem F_GetUseOnceItem(int modelId)
        {
            if (m_UseOnceItems.ContainsKey(modelId))
            {
                return m_UseOnceItems[modelId];
            }
            return null;
        }

        #endregion

        #region 阶数级

        public void F_InitEudemonStepInfos(List<MagicbookStepInfo> lst)
        {
            // Merges into the existing map without clearing it, so steps absent from lst keep
            // their old levels; the key is info.type and the value is info.step.
            for (int i = 0; i < lst.Count; i++)
            {
                MagicbookStepInfo info = lst[i];
                m_EudemonStepInfos[info.type] = info.step;
            }
            Refresh(EM_EudemonEvent.StepInfos);
        }

        public void F_SetEudemonStepLv(int step, int lv)
        {
            m_EudemonStepInfos[step] = lv;
            Refresh(EM_EudemonEvent.UpStepLv, new object[] { step, lv });
        }

        public int F_GetStepLv(int step)
        {
            if (m_EudemonStepInfos.ContainsKey(step))
            {
                return m_EudemonStepInfos[step];
            }
            // -1 marks a step with no entry, the same steps for which F_HasUnlockStep returns
            // false.
            return -1;
        }

        public int F_GetStepInfosCount()
        {
            return m_EudemonStepInfos.Count;
        }

        public bool F_IsStepFullLv(int step)
        {
            if (m_EudemonStepInfos.ContainsKey(step))
            {
                // The stored level counts as full once it reaches the configured maximum star for
                // that step; e.g. with max 5, a stored 5 or 6 returns true. A step with no entry
                // returns false.
                int maxLv = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(step);
                int serverData = m_EudemonStepInfos[step];
                return serverData >= maxLv;
            }
            return false;
        }

        public bool F_HasUnlockStep(int step)
        {
            return m_EudemonStepInfos.ContainsKey(step);
        }

        public void F_AddUnlockStep(int step)
        {
            // Duplicates are ignored, and the CanDeblock event with true is raised only when the
            // step is newly added.
            if (!m_CanUnlockList.Contains(step))
            {
                m_CanUnlockList.Add(step);
                Refresh(EM_EudemonEvent.CanDeblock, new object[] { step, true });
            }
        }

        public void F_RemoveUnlockStep(int step)
        {
            if (m_CanUnlockList.Contains(step))
            {
                m_CanUnlockList.Remove(step);
            }
            // The CanDeblock event with false is raised even when the step was not in the list.
            Refresh(EM_EudemonEvent.CanDeblock, new object[] { step, false });
        }

        /// <summary>
        /// 获得最小的阶级
        /// </summary>
        public int F_GetUnlockStep()
        {
            // Sorts the list ascending in place so index 0 is the smallest step; e.g. [5,2,7]
            // returns 2, and an empty list returns 0.
            if (m_CanUnlockList.Count > 1)
            {
                m_CanUnlockList.Sort();
            }
            if (m_CanUnlockList.Count > 0)
            {
                return m_CanUnlockList[0];
            }
            return 0;
        }

        public bool F_CanUnlock(int step)
        {
            return m_CanUnlockList.Contains(step);
        }

        public bool V_IsCanBreakUp
        {
            get { return m_CanUnlockList.Count > 0; }
        }

        #endregion

        #region 新精灵
        public List<int> V_NewEudemonList 
        {
            get 
            {
                if (!m_HasReadNewEudemonConfig)
                {
                    InitNewEudemons();
                    m_HasReadNewEudemonConfig = true;
                }
                return m_NewEudemonList; 
            }
        }

        private void InitNewEudemons()
        {
            // Reads the saved string once; entries that fail to parse, are not positive or repeat
            // are skipped, e.g. "3|x|0|3|7" yields [3, 7].
            string serverData = DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.NewEudemon);
            if (!string.IsNullOrEmpty(serverData))
            {
                string[] lstIds = serverData.Split('|');
                for (int i = 0; i < lstIds.Length; i++)
                {

                    int id = 0;
                    if (int.TryParse(lstIds[i], out id) && id > 0 && !m_NewEudemonList.Contains(id))
                    {
                        m_NewEudemonList.Add(id);
                    }
                }
            }
            m_HasReadNewEudemonConfig = true;
        }

        public void F_AddNewEudemon(int id)
        {
            // Reading V_NewEudemonList here loads the saved ids first, so the string written below
            // holds both the saved ids and the new one.
            if (!V_NewEudemonList.Contains(id))
            {
                m_NewEudemonList.Add(id);

                int len = m_NewEudemonList.Count;
                string sNew = string.Empty;
                if (len > 0)
                {
                    string[] arrNews = new string[len];
                    for (int i = 0; i < m_NewEudemonList.Count; i++)
                    {
                        arrNews[i] = m_NewEudemonList[i].ToString();
                    }
                    // The whole list is saved, joined with '|'; e.g. [3, 7, 9] becomes "3|7|9".
                    sNew = string.Join("|", arrNews);
                }

                DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.NewEudemon, sNew);
            }
        }


        #endregion
    }
}
