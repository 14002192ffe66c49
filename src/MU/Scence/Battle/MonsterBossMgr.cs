/*
 * Keeps boss state in one shared instance: two parallel sets of watched boss ids, boss death-time
 * tables and drop logs, each replaced or edited through setters, plus two usage counters. It also
 * builds an ordered list of boss-home dungeons from the page-4 boss config, where a dungeon's
 * 1-based position is its floor number. The floor helpers combine that list with the player's VIP
 * level, character level and the first death-time table to choose a floor, a boss on that floor,
 * or the floor's highest boss grade.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Data;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Logic;
using UnityEngine;

namespace MU.Scence.Battle
{
    /// <summary>
    /// 守卫者管理器
    /// </summary>
    public class MonsterBossMgr
    {
        private List<int> m_AttentionList;
        private List<int> m_AttentionList2;
        /// <summary>
        /// Keyed by boss id. F_GetMatchBossIDInFloor reads only the first table and treats a value
        /// of zero or less, or no entry at all, as a living boss.
        /// </summary>
        private Dictionary<int, int> m_BossDeadTimeDict;
        private Dictionary<int, int> m_BossDeadTimeDict2;
        public List<int> V_AttentionList
        {
            get { return m_AttentionList; }
        }

        public List<int> V_AttentionList2
        {
            get { return m_AttentionList2; }
        }

        public Dictionary<int, int> V_BossDeadTimeDict
        {
            get { return m_BossDeadTimeDict; }
        }

        public Dictionary<int, int> V_BossDeadTimeDict2
        {
            get { return m_BossDeadTimeDict2; }
        }

        /// <summary>
        /// The drop logs start empty, so insert and remove work before any setter has run.
        /// </summary>
        private List<CBossDropInfo> m_BossDropLogList = new List<CBossDropInfo>();
        private List<CBossDropInfo> m_BossDropLogList2 = new List<CBossDropInfo>();
        /// <summary>
        /// Cache behind BossHomeDungonList, filled on first read.
        /// </summary>
        private List<int> m_BossHomeDungeonIdList = new List<int>();

        public List<CBossDropInfo> V_DropListLogs
        {
            get { return m_BossDropLogList; }
        }

        public List<CBossDropInfo> V_DropListLogs2
        {
            get { return m_BossDropLogList2; }
        }

        private int m_UsedCount;

        /// <summary>
        /// 挑战副本次数
        /// </summary>
        public int V_UsedCount
        {
            get { return m_UsedCount; }
            set { m_UsedCount = value; }
        }

        private int m_LostTowerUsedCount;

        /// <summary>
        /// 最后方尖碑使用次数
        /// </summary>
        public int V_LostTowerUsedCount
        {
            get { return m_LostTowerUsedCount; }
            set { m_LostTowerUsedCount = value; }
        }

        public BossNetLogic V_NetLogic = new BossNetLogic();

        private static MonsterBossMgr m_Instance;

        /// <summary>
        /// Creates the instance on first call, and the private constructor makes this the way to
        /// get one.
        /// </summary>
        public static MonsterBossMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new MonsterBossMgr();
            }
            return m_Instance;
        }

        //Constructor
        private MonsterBossMgr()
        {
            m_AttentionList = new List<int>();
            m_AttentionList2 = new List<int>();
            m_BossDeadTimeDict = new Dictionary<int, int>();
            m_BossDeadTimeDict2 = new Dictionary<int, int>();
            // V_NetLogic is created by its field initializer, which runs before this constructor
            // body, so it already exists here.
            V_NetLogic.F_InitEvent();
        }

        /// <summary>
        /// Stores the given list object itself, not a copy, so later edits the caller makes to it
        /// show through V_AttentionList.
        /// </summary>
        public void F_SetAttentionList(List<int> lst)
        {
            m_AttentionList = lst;
        }

        public void F_SetAttentionList2(List<int> lst)
        {
            m_AttentionList2 = lst;
        }

        public void F_ClearDeadTimeDict()
        {
            m_BossDeadTimeDict.Clear();
        }
        public void F_ClearDeadTimeDict2()
        {
            m_BossDeadTimeDict2.Clear();
        }

        /// <summary>
        /// Adds or overwrites the entry for the id. After F_ClearDeadTimeDict, every boss counts as
        /// alive to F_GetMatchBossIDInFloor.
        /// </summary>
        public void F_SetMonsterBossTime(int id, int time)
        {
            m_BossDeadTimeDict[id] = time;
        }

        public void F_SetMonsterBossTime2(int id, int time)
        {
            m_BossDeadTimeDict2[id] = time;
        }

        public void F_SetBossDropList(List<CBossDropInfo> lst)
        {
            m_BossDropLogList = lst;
        }

        /// <summary>
        /// An index in 0..Count-1 inserts at that position; any other index, including Count or a
        /// negative value, appends. Example: with 3 logs, idx 1 makes the new log second, and idx 7
        /// makes it fourth.
        /// </summary>
        public void F_InsertBossDropLog(int idx, CBossDropInfo log)
        {
            if (idx < m_BossDropLogList.Count && idx >= 0)
            {
                m_BossDropLogList.Insert(idx, log);
            }
            else
            {
                m_BossDropLogList.Add(log);
            }
        }

        /// <summary>
        /// Indexes outside 0..Count-1 are ignored rather than throwing.
        /// </summary>
        public void F_RemoveBossDropItemByIdx(int idx)
        {
            if (idx < m_BossDropLogList.Count && idx >= 0)
            {
                m_BossDropLogList.RemoveAt(idx);
            }
        }
        public void F_SetBossDropList2(List<CBossDropInfo> lst)
        {
            m_BossDropLogList2 = lst;
        }

        public void F_InsertBossDropLog2(int idx, CBossDropInfo log)
        {
            if (idx < m_BossDropLogList2.Count && idx >= 0)
            {
                m_BossDropLogList2.Insert(idx, log);
            }
            else
            {
                m_BossDropLogList2.Add(log);
            }
        }

        public void F_RemoveBossDropItemByIdx2(int idx)
        {
            if (idx < m_BossDropLogList2.Count && idx >= 0)
            {
                m_BossDropLogList2.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Holds the dungeon ids of page-4 bosses whose dungeon has type 22, in boss config order
        /// and without duplicates, and position + 1 is the floor number used below. If no dungeon
        /// qualifies the cache stays empty, so the config is scanned again on the next read.
        /// </summary>
        private List<int> BossHomeDungonList
        {
            get
            {
                if (m_BossHomeDungeonIdList.Count > 0)
                {
                    return m_BossHomeDungeonIdList;
                }

                List<int> bossIdList = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetPageBossInfo(4);
                List<int> tempList = new List<int>();

                for (int i = 0; i < bossIdList.Count; i++)
                {
                    CMonsterBoss boss = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(bossIdList[i]);
                    if (boss != null && boss.q_dungeon_id > 0)
                    {
                        int dungoenId = boss.q_dungeon_id;
                        CDungeonBase dungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungoenId);
                        // The Contains check gives a dungeon shared by several bosses a single
                        // floor.
                        if (dungeonBase != null && dungeonBase.q_type == 22
                            && !m_BossHomeDungeonIdList.Contains(dungoenId))
                        {
                            m_BossHomeDungeonIdList.Add(dungoenId);
                        }
                    }
                }

                return m_BossHomeDungeonIdList;
            }
        }

        /// <summary>
        /// Returns the 1-based floor of the boss's dungeon. Returns -1 when the boss has no config
        /// or its dungeon is not in the boss-home list.
        /// </summary>
        public int F_GetBossFloorByID(int bossID)
        {
            CMonsterBoss boss = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(bossID);
            if (boss == null)
            {
                return -1;
            }

            int floor = -1;
            for (int i = 0; i < BossHomeDungonList.Count; ++i)
            {
                if (boss.q_dungeon_id == BossHomeDungonList[i])
                {
                    floor = i + 1;
                    break;
                }
            }

            return floor;
        }

        /// <summary>
        /// 获取匹配的BOSS楼层
        /// </summary>
        /// <returns></returns>
        public int F_GetMatchBossHomeFloor()
        {
            // Every floor is scanned, and the last one whose VIP requirement the player meets is
            // kept, so qualifying floors need not be consecutive. Example: requirements 0, 2, 5
            // with VIP 3 give floor 2; if no floor qualifies the result stays 1.
            int vip = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.VIPLevel);
            CDungeonBase dungeonBase = null;
            int floor = 1;
            for (int i = 0; i < BossHomeDungonList.Count; ++i)
            {
                dungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(BossHomeDungonList[i]);
                if (dungeonBase != null && dungeonBase.q_vip <= vip)
                {
                    floor = i + 1;
                }
            }

            return floor;
        }

        /// <summary>
        /// 获取楼层匹配的BOSSID
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        public int F_GetMatchBossIDInFloor(int floor)
        {
            // Floors outside 1..Count return -1 before the list is indexed.
            if (floor < 1 || floor > BossHomeDungonList.Count)
            {
                return -1;
            }

            int dungeonID = BossHomeDungonList[floor - 1];
            CDungeonBase dungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungeonID);
            if (dungeonBase == null)
            {
                return -1;
            }

            List<int> bossList = GetBossListByMapID(dungeonBase.q_map_id);
            int deadTime = 0;
            int roleGrade = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
            int bossID = -1;
            int lastGrade = int.MaxValue;
            // Picks the lowest-grade living boss of monster type 3 whose grade is less than 100
            // away from the character level; the strict < keeps the first one on ties. Example:
            // level 250 with living grades 180, 340 and 360 gives the grade-180 boss, since 360 is
            // 110 away and 340 is higher. Returns -1 when none fits.
            for (int i = 0; i < bossList.Count; ++i)
            {
                int monsterID = bossList[i];
                // TryGetValue sets deadTime to 0 for a missing id, so bosses never recorded count
                // as alive and no value carries over from the previous loop pass.
                m_BossDeadTimeDict.TryGetValue(monsterID, out deadTime);
                if (deadTime <= 0)
                {
                    CMonster monsterInfo = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(monsterID);
                    if (monsterInfo == null || monsterInfo.q_monster_type != 3)
                    {
                        continue;
                    }
                    
                    if (Mathf.Abs(monsterInfo.q_grade - roleGrade) < 100 && monsterInfo.q_grade < lastGrade)
                    {
                        bossID = monsterID;
                        lastGrade = monsterInfo.q_grade;
                    }
                }
            }

            return bossID;
        }


        public int F_GetMaxBossLevelInFloor(int floor)
        {
            if (floor < 1 || floor > BossHomeDungonList.Count)
            {
                return -1;
            }

            int dungeonID = BossHomeDungonList[floor - 1];
            CDungeonBase dungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungeonID);
            if (dungeonBase == null)
            {
                return -1;
            }

            // Takes the highest grade among all bosses on the floor's map, with no death-time or
            // monster-type filter. Stays -1 when no boss has monster config.
            int bossLevel = -1;
            List<int> bossList = GetBossListByMapID(dungeonBase.q_map_id);
            for (int i = 0; i < bossList.Count; ++i)
            {
                int monsterID = bossList[i];
                CMonster monsterInfo = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(monsterID);
                if (monsterInfo == null)
                {
                    continue;
                }

                if (monsterInfo.q_grade > bossLevel)
                {
                    bossLevel = monsterInfo.q_grade;
                }
            }

            return bossLevel;
        }

        /// <summary>
        /// Filters the page-4 boss ids to those whose q_monster_map equals mapID and keeps config
        /// order. Callers then look these ids up as map monsters.
        /// </summary>
        private List<int> GetBossListByMapID(int mapID)
        {
            List<int> bossIdList = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetPageBossInfo(4);
            List<int> tempList = new List<int>();

            for (int i = 0; i < bossIdList.Count; i++)
            {
                CMonsterBoss boss = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(bossIdList[i]);
                if (boss != null && boss.q_monster_map != mapID)
                {
                    continue;
                }

                tempList.Add(bossIdList[i]);
            }

            return tempList;
        }
    }
}
