/*
 * Keeps the state of tutorial guides. Obsolete guide ids and obsolete group ids are loaded lazily
 * from '|'-joined strings in the setting config DB's server save info, and each new addition
 * writes the whole set back. F_InitAllGuidInfos fills the map of guides not yet opened, keyed by
 * open type, from the guide config minus a finished list, and callers remove entries once checked.
 * Guides in progress hold queues of gesture ids parsed from their group string. A session-only set
 * of current groups and a list of delayed guides sit alongside, and F_ClearAllGuide resets every
 * collection, so the next obsolete query re-reads the saved strings.
 */
using System.Collections.Generic;
using MU.Define;

namespace MU.Scence.Battle.Model
{
    public class GuideModel : Core.MVC.Model
    {
        /// <summary>
        /// An empty set counts as not loaded, so F_IsGuideObsolete re-parses the saved string
        /// whenever the set is empty, even when nothing was ever saved.
        /// </summary>
        private HashSet<int> m_ObsoleteGuide = new HashSet<int>();
        private HashSet<int> m_ObsoleteGuideGroup = new HashSet<int>();
        /// <summary>
        /// Groups marked current for this session only; nothing here persists them, and
        /// F_ClearAllGuide empties them.
        /// </summary>
        private HashSet<int> m_GuideGroupTemp = new HashSet<int>();
        /// <summary>
        /// Unfinished guides filed by q_type; F_RemoveNotOpenGuide drops a type's key once its list
        /// is empty, so a present key means some guide of that type is still pending.
        /// </summary>
        private Dictionary<EM_GuideOpenType, List<int>> m_NotOpenGuides = new Dictionary<EM_GuideOpenType, List<int>>();
        /// <summary>
        /// Guide id mapped to its remaining gesture ids in q_group order; the first element is the
        /// gesture to show next.
        /// </summary>
        private Dictionary<int, List<int>> m_Guidings = new Dictionary<int, List<int>>();
        /// <summary>
        /// Guides whose activation is held back; F_AddGuidDelay skips entries the list already
        /// contains.
        /// </summary>
        private List<Data.Config.CActiveGuide> m_GuideDelay = new List<Data.Config.CActiveGuide>();
        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made by callers change this
        /// model's state.
        /// </summary>
        public Dictionary<EM_GuideOpenType, List<int>> V_NotOpenGuides
        {
            get
            {
                return m_NotOpenGuides;
            }
        }
        public List<Data.Config.CActiveGuide> V_GuideDelay
        {
            get
            {
                return m_GuideDelay;
            }
        }

        /// <summary>
        /// 解析需要保存的引导
        /// </summary>
        private void ParseObsoleteGuide()
        {
            m_ObsoleteGuide.Clear();
            // Example: a saved "3|7|" splits into "3", "7" and "", and the empty piece fails
            // TryParse and is skipped, giving {3, 7}.
            string _value = Manager.DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.GuideRecord);
            string[] guides = _value.Split('|');
            if (guides != null && guides.Length > 0)
            {
                int guide = 0;
                for (int i = 0; i < guides.Length; i++)
                {
                    if (int.TryParse(guides[i], out guide))
                    {
                        if (!m_ObsoleteGuide.Contains(guide))
                        {
                            m_ObsoleteGuide.Add(guide);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 解析要保存的引导组
        /// </summary>
        private void ParseObsoleteGuideGroup()
        {
            m_ObsoleteGuideGroup.Clear();
            string _value = Manager.DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.GuideGroupRecord);
            string[] groups = _value.Split('|');
            if (groups != null && groups.Length > 0)
            {
                int group = 0;
                for (int i = 0; i < groups.Length; i++)
                {
                    if (int.TryParse(groups[i], out group))
                    {
                        if (!m_ObsoleteGuideGroup.Contains(group))
                        {
                            m_ObsoleteGuideGroup.Add(group);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加过期引导
        /// </summary>
        public void F_AddObsoleteGuide(int pId)
        {
            // The check loads the saved ids first, so the rewrite below keeps the earlier records
            // instead of saving only the new id.
            if (!F_IsGuideObsolete(pId))
            {
                m_ObsoleteGuide.Add(pId);

                string _value = string.Empty;
                // Rebuilds the whole saved string in set enumeration order with a trailing
                // separator, e.g. {3, 7} plus 9 gives "3|7|9|", which the parser reads back.
                foreach (var key in m_ObsoleteGuide)
                {
                    _value += string.Format("{0}|", key);
                }
                // 保存数据
                Manager.DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.GuideRecord, _value);
            }
        }

        /// <summary>
        /// 添加过期的引导组
        /// </summary>
        public void F_AddObsoleteGuideGroup(int pGroup)
        {
            // As with guides, the check loads saved groups before the set is rewritten and saved
            // in full.
            if (!F_IsGroupObsolete(pGroup))
            {
                m_ObsoleteGuideGroup.Add(pGroup);

                string _value = string.Empty;
                foreach (var key in m_ObsoleteGuideGroup)
                {
                    _value += string.Format("{0}|", key);
                }
                // 保存数据
                Manager.DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.GuideGroupRecord, _value);
            }
        }

        /// <summary>
        /// 添加当前引导组
        /// </summary>
        public void F_AddTempGuideGroup(int pGroup)
        {
            if (!m_GuideGroupTemp.Contains(pGroup))
            {
                m_GuideGroupTemp.Add(pGroup);
            }
        }

        /// <summary>
        /// 删除当前引导组
        /// </summary>
        public void F_RemoveTempGuideGroup(int pGroup)
        {
            if (m_GuideGroupTemp.Contains(pGroup))
            {
                m_GuideGroupTemp.Remove(pGroup);
            }
        }

        /// <summary>
        /// 查找是否包含当前引导组
        /// </summary>
        public bool F_IsTempGuideGroupContains(int pGroup)
        {
            return m_GuideGroupTemp.Contains(pGroup);
        }

        /// <summary>
        /// Lazily loads the saved guide record the first time it is asked while the set is empty.
        /// </summary>
        public bool F_IsGuideObsolete(int pId)
        {
            // 加载引导配置信息
            if (m_ObsoleteGuide.Count == 0)
            {
                ParseObsoleteGuide();
            }
            // 判断是否已过期
            return m_ObsoleteGuide.Contains(pId);
        }

        /// <summary>
        /// Loads the saved group record lazily in the same way as F_IsGuideObsolete.
        /// </summary>
        public bool F_IsGroupObsolete(int pGroup)
        {
            // 加载引导组配置信息
            if (m_ObsoleteGuideGroup.Count == 0)
            {
                ParseObsoleteGuideGroup();
            }
            // 判断是否已过期
            return m_ObsoleteGuideGroup.Contains(pGroup);
        }

        /// <summary>
        /// 初始化所有引导开启信息
        /// </summary>
        public void F_InitAllGuidInfos(List<int> finishList)
        {
            // Each configured guide whose q_id is not in finishList is filed under its open type;
            // a repeat call without clearing adds only the ids that are missing.
            Dictionary<int, Data.Config.CActiveGuide> guideDic= Manager.DBMgr.GetInstance().V_GuideConfigDB.F_GetAllGuides();
            foreach (int key in guideDic.Keys)
            {
                Data.Config.CActiveGuide guide = guideDic[key];
                if (finishList.Contains(guide.q_id))
                {
                    continue;
                }

                // q_type is cast straight to the enum with no range check.
                EM_GuideOpenType type = (EM_GuideOpenType)guide.q_type;
                if (!m_NotOpenGuides.ContainsKey(type))
                {
                    m_NotOpenGuides[type] = new List<int>();
                }
                if (!m_NotOpenGuides[type].Contains(guide.q_id))
                {
                    m_NotOpenGuides[type].Add(guide.q_id);
                }
            }
        }

        /// <summary>
        /// 清空引导
        /// </summary>
        public void F_ClearAllGuide()
        {
            // Clearing the obsolete sets leaves the saved strings untouched; the next
            // F_IsGuideObsolete or F_IsGroupObsolete call reloads them.
            m_Guidings.Clear();
            m_NotOpenGuides.Clear();
            m_GuideDelay.Clear();
            m_GuideGroupTemp.Clear();
            m_ObsoleteGuide.Clear();
            m_ObsoleteGuideGroup.Clear();
        }

        /// <summary>
        /// 移除未开启引导(检测完是否需要开启后调用)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="guideId"></param>
        public void F_RemoveNotOpenGuide(EM_GuideOpenType type, int guideId)
        {
            // Meant to be called after a guide has been checked for opening, whether it opened or
            // not, so it is not checked again.
            if (m_NotOpenGuides.ContainsKey(type) && m_NotOpenGuides[type].Contains(guideId))
            {
                m_NotOpenGuides[type].Remove(guideId);
                if (m_NotOpenGuides[type].Count == 0)
                {
                    m_NotOpenGuides.Remove(type);
                }
            }
        }

        /// <summary>
        /// 添加正在引导的ID列表
        /// </summary>
        public void F_AddGuiding(Data.Config.CActiveGuide guide)
        {
            // q_group such as "101;102;103" becomes [101, 102, 103]; int.Parse throws on any
            // non-numeric piece, including an empty q_group.
            List<int> tmpList = new List<int>();
            string[] stringArray = guide.q_group.Split(';');
            for (int i = 0; i < stringArray.Length; i++)
            {
                tmpList.Add(int.Parse(stringArray[i]));
            }

            // An existing entry for the guide is kept, so a second add does not restart its
            // gesture queue.
            if (tmpList.Count > 0 && !m_Guidings.ContainsKey(guide.q_id))
            {
                m_Guidings.Add(guide.q_id, tmpList);
            }
        }

        /// <summary>
        /// 获得正在引导的手势操作
        /// </summary>
        public int F_GetNextGuiding(int guideId)
        {
            // A result of 0 means the guide is not in progress or has no gestures left.
            if (m_Guidings.ContainsKey(guideId)) {
                if (m_Guidings[guideId] != null && m_Guidings[guideId].Count > 0)
                {
                    return m_Guidings[guideId][0];
                }
            }
            return 0;
        }

        /// <summary>
        /// 移除正在引导
        /// </summary>
        /// <param name="guideId"></param>
        /// <param name="gestureId"></param>
        public void F_RemoveGuiding(int guideId, int gestureId)
        {
            // Example: with [101, 102], removing 101 makes 102 next; removing 102 then drops the
            // guide entry, and F_IsGuiding becomes false if no other guide remains.
            if (m_Guidings.ContainsKey(guideId) && m_Guidings[guideId].Contains(gestureId))
            {
                m_Guidings[guideId].Remove(gestureId);
                if (m_Guidings[guideId].Count == 0)
                {
                    m_Guidings.Remove(guideId);
                }
            }
        }

        /// <summary>
        /// 移除正在引导
        /// </summary>
        public void F_RemoveGuiding(int guideId)
        {
            // Drops the guide and all of its remaining gestures at once.
            if (m_Guidings.ContainsKey(guideId))
            {
                m_Guidings.Remove(guideId);
            }
        }

        /// <summary>
        /// True while at least one guide still has an entry in the progress map.
        /// </summary>
        public bool F_IsGuiding()
        {
            if (m_Guidings.Count == 0)
                return false;
            return true;
        }
        /// <summary>
        /// 清除正在引导
        /// </summary>
        public void F_RemoveGuiding()
        {
            m_Guidings.Clear();
        }

        /// <summary>
        /// 添加引导延迟
        /// </summary>
        public void F_AddGuidDelay(Data.Config.CActiveGuide guide)
        {
            // Duplicates are skipped, so a guide queued twice is delayed only once until
            // F_ClearGuidDelay.
            if (!m_GuideDelay.Contains(guide))
            {
                m_GuideDelay.Add(guide);
            }
        }

        /// <summary>
        /// 清除所有延迟操作
        /// </summary>
        public void F_ClearGuidDelay()
        {
            m_GuideDelay.Clear();
        }

        /// <summary>
        /// 根据引导ID获得引导KEY
        /// </summary>
        public string GetKeyByGuideId(int guideId)
        {
            // Reads the guide config directly; an unknown id gives an empty string rather than
            // null.
            Data.Config.CActiveGuide _guide = Manager.DBMgr.GetInstance().V_GuideConfigDB.F_GetGuideInfo(guideId);
            if (_guide != null)
            {
                return _guide.q_key;
            }
            return string.Empty;
        }
    }
}
