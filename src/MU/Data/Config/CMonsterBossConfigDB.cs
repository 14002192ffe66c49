/*
 * Loads boss monster rows keyed by monster id, plus a list of neutral maps, and builds indexes
 * over the boss rows. At init it builds page → monster ids ordered by row q_id, and, for rows with
 * q_page 10 only, dungeon id → monster ids in the same order. A third page index is built on first
 * request in dictionary order, and F_GetPageBossInfo then sorts its lists by monster id in place.
 * Unload clears the derived collections and nulls the lazy index, but keeps MonsterBossDic, so
 * only the lazy index can be rebuilt without another F_InitConfigInfo.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CMonsterBossConfigDB : ConfigBase
    {
        /// <summary>
        /// Lazy page index: null until the first F_GetPageMonsterBossInfos call and again after
        /// unload.
        /// </summary>
        private Dictionary<int, List<int>> m_PageMosterBossInfos;

        //<monsterId，data>
        private Dictionary<int, CMonsterBoss> MonsterBossDic;
        //<page,<id>>
        private Dictionary<int, List<int>> m_SortMonsterBossInfo;
        //<dungeon，<id>>
        private Dictionary<int, List<int>> m_OblivionMonsterList;

        private List<CNeutralMap> m_neutralList;

        public override void F_InitConfigInfo()
        {
            // MonsterBossDic must be filled before InitSortDic and InitOblivionDict, since both
            // enumerate it.
            MonsterBossDic = ReadTable<int, CMonsterBoss>(CMonsterBoss.TableName);
            m_neutralList = CfgManager.GetInstance().getAllCfgItems<CNeutralMap>(CNeutralMap.TableName);

            m_SortMonsterBossInfo = new Dictionary<int, List<int>>();
            InitSortDic();
            InitOblivionDict();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            if (m_PageMosterBossInfos != null)
            {
                m_PageMosterBossInfos.Clear();
                // Nulling, not just clearing, lets the null check in F_GetPageMonsterBossInfos
                // rebuild the index; an empty non-null dictionary would be returned as is.
                m_PageMosterBossInfos = null;
            }
            if (m_neutralList != null)
            {
                m_neutralList.Clear();
            }
            if (m_SortMonsterBossInfo != null)
            {
                m_SortMonsterBossInfo.Clear();
            }
            if (m_OblivionMonsterList != null)
            {
                m_OblivionMonsterList.Clear();
            }
        }

        public CMonsterBoss F_GetMonsterBossInfo(int monsterId)
        {
            // A missing id is logged and gives null.
            if (MonsterBossDic.ContainsKey(monsterId))
            {
                return MonsterBossDic[monsterId];
            }
            Debuger.LogError("F_GetMonsterBossInfo 不存在对应ID的boss");
            return null;
        }

        public Dictionary<int, List<int>> F_GetPageMonsterBossInfos()
        {
            // The index is built once. Null rows are skipped, and ids are appended in dictionary
            // enumeration order. The returned dictionary is the cached one itself, so changes made
            // by callers persist.
            if (m_PageMosterBossInfos == null)
            {
                m_PageMosterBossInfos = new Dictionary<int, List<int>>();
                foreach (var monsterBossInfo in MonsterBossDic.Values)
                {
                    if (monsterBossInfo != null)
                    {
                        if (!m_PageMosterBossInfos.ContainsKey(monsterBossInfo.q_page))
                        {
                            m_PageMosterBossInfos.Add(monsterBossInfo.q_page,new List<int>());
                        }
                        var infoList = m_PageMosterBossInfos[monsterBossInfo.q_page];
                        infoList.Add(monsterBossInfo.q_monsterid);
                    }
                }
            }
            return m_PageMosterBossInfos;
        }
        public List<int> F_GetPageBossInfo(int page)
        {
            var pageDic=F_GetPageMonsterBossInfos();
            if (pageDic != null && pageDic.ContainsKey(page))
            {
                var infoList=pageDic[page];
                // Sorts the cached list in place by monster id, so later calls to
                // F_GetPageMonsterBossInfos also see it sorted. This differs from
                // F_GetPageBossSortInfo, which orders by row q_id. For rows q_id 1 → monster 300
                // and q_id 2 → monster 100, this method gives [100, 300] and that one gives [300,
                // 100].
                infoList.Sort();
                return infoList;
            }
            return null;
        }
        public List<int> F_GetPageBossSortInfo(int page)
        {
            // Returns the shared list; a page with no boss rows gives null.
            if (m_SortMonsterBossInfo.ContainsKey(page))
            {
                return m_SortMonsterBossInfo[page];
            }
            return null;
        }

        public List<int> F_GetOblivionMonsterList(int dungeonId)
        {
            if (m_OblivionMonsterList.ContainsKey(dungeonId))
            {
                return m_OblivionMonsterList[dungeonId];
            }
            return null;
        }
        private void InitSortDic()
        {
            if (m_SortMonsterBossInfo == null)
            {
                m_SortMonsterBossInfo = new Dictionary<int, List<int>>();
            }
            else
            {
                m_SortMonsterBossInfo.Clear();
            }

            // Boss rows are grouped per page first, so each page's list can be sorted by q_id
            // before being reduced to monster ids.
            Dictionary<int, List<CMonsterBoss>> sortDataDic=new Dictionary<int, List<CMonsterBoss>>();
            foreach (var bossInfo in MonsterBossDic.Values)
            {
                if (bossInfo != null)
                {
                    if (sortDataDic.ContainsKey(bossInfo.q_page))
                    {
                        sortDataDic[bossInfo.q_page].Add(bossInfo);
                    }
                    else
                    {
                        sortDataDic.Add(bossInfo.q_page,new List<CMonsterBoss>(){bossInfo});
                    }
                }
            }

            foreach (var data in sortDataDic)
            {
                // Ordering uses the row's q_id, not the monster id, so the display order follows
                // the table's row ids.
                data.Value.Sort((a, b) => a.q_id.CompareTo(b.q_id));

                var idList=new List<int>();
                for (int i = 0; i < data.Value.Count; i++)
                {
                    idList.Add(data.Value[i].q_monsterid);
                }
                m_SortMonsterBossInfo.Add(data.Key,idList);
            }
        }
        private void InitOblivionDict()
        {
            // The existing dictionary is reused without clearing, so this relies on it being
            // empty, as after construction or unload; otherwise Add would throw for a repeated
            // dungeon id.
            if (m_OblivionMonsterList == null)
            {
                m_OblivionMonsterList = new Dictionary<int, List<int>>();
            }

            Dictionary<int, List<CMonsterBoss>> sortDataDic = new Dictionary<int, List<CMonsterBoss>>();
            foreach (var bossInfo in MonsterBossDic.Values)
            {
                // Only rows with q_page equal to 10 are indexed here, grouped by q_dungeon_id.
                if (bossInfo != null&&bossInfo.q_page==10)
                {
                    if (sortDataDic.ContainsKey(bossInfo.q_dungeon_id))
                    {
                        sortDataDic[bossInfo.q_dungeon_id].Add(bossInfo);
                    }
                    else
                    {
                        sortDataDic.Add(bossInfo.q_dungeon_id, new List<CMonsterBoss>() { bossInfo });
                    }
                }
            }

            foreach (var data in sortDataDic)
            {
                data.Value.Sort((a, b) => a.q_id.CompareTo(b.q_id));

                var idList = new List<int>();
                for (int i = 0; i < data.Value.Count; i++)
                {
                    idList.Add(data.Value[i].q_monsterid);
                }
                m_OblivionMonsterList.Add(data.Key, idList);
            }
        }

        public List<CNeutralMap> F_GetAllNeutralMapInfos()
        {
            // Returns the loaded list itself, which is null before init and empty after unload.
            return m_neutralList;
        }

        public CNeutralMap F_GetNeutralMap(int id)
        {
            // Linear scan that returns the first entry with matching q_id, or null when the list
            // is missing or has no match.
            if (m_neutralList != null)
            {
                for (int i = 0; i < m_neutralList.Count; i++)
                {
                    var info = m_neutralList[i];
                    if (info.q_id == id)
                    {
                        return info;
                    }
                }
            }
            return null;
        }
    }
}
