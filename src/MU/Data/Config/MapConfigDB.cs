/*
 * Loads map-related config tables into lookup dictionaries and answers queries about maps,
 * monsters, transfers, small-map markers, role resources and worship statues. F_InitConfigInfo
 * fills the table caches. F_LoadNewMapConfigInfo and F_UnLoadCurMapConfigInfo manage a separate
 * per-map monster refresh cache. F_UnLoadNoUseConfigInfo empties the collections but keeps the
 * objects. Several global-config strings are fetched lazily on first use and parsed into
 * dictionaries, so statue and worship queries go through GetData before reading them. Many lookups
 * return null, an empty string or 0 on a miss, and some also log an error.
 */
namespace MU.Data.Config {
    using System.Collections.Generic;
    using Base.DB;
    using UnityEngine;
    using MU.Manager;
    using MU.Define;
    using MU.Base.DB;
    using System;

    public class MapConfigDB : ConfigBase {
        #region Private Member

        /// <summary>
        /// Refresh-point rows for the map loaded last, keyed by q_monster_model. Only
        /// LoadMapHasMonsterInfo fills it, and it stays empty until a map is loaded.
        /// </summary>
        private Dictionary<int, CSceneMonsterArea> m_MonsterRefreshInfo = new Dictionary<int, CSceneMonsterArea>();
        /// <summary>
        /// Role resource rows keyed by job. The first row for a job is kept, and later duplicates
        /// are only logged.
        /// </summary>
        private Dictionary<int, CRoleresource> m_PlayerResInfo = new Dictionary<int, CRoleresource>();
        private Dictionary<int, CMap> m_MapResInfo;
        /// <summary>
        /// Small-map monster markers grouped by q_map. Each CMonsterCoord row is also added to
        /// m_jailSmallmapInfo under its q_jail_map and to m_monsterCoordDic under its monster id.
        /// </summary>
        private Dictionary<int, List<CMonsterCoord>> m_monsterSmallmapInfo = new Dictionary<int, List<CMonsterCoord>>();
        private Dictionary<int, List<CMonsterCoord>> m_jailSmallmapInfo = new Dictionary<int, List<CMonsterCoord>>();
        private Dictionary<int, CMonsterCoord> m_monsterCoordDic = new Dictionary<int, CMonsterCoord>();
        private List<CCoord> m_coordInfo = new List<CCoord>();
        private Dictionary<int, CTransfer> m_Transfer;
        private Dictionary<int, CSmallmap> m_SmallMapInfo;
        /// <summary>
        /// Every CMonster row keyed by id. The level filter, the skill summary and the monster
        /// lookups with their default-entry fallbacks all read it.
        /// </summary>
        private Dictionary<int, CMonster> AllMonster;
        /// <summary>
        /// These global config rows are fetched on first use and kept for the life of the object.
        /// F_UnLoadNoUseConfigInfo does not reset them.
        /// </summary>
        private CGlobal jailMapConfig;
        private CGlobal defalutCfg;
        private CGlobal jobCfg;
        private CGlobal traceCfg;
        private CGlobal belongCfg;
        private CGlobal m_SpSmallMapConfig;
        /// <summary>
        /// Parsed from global config 1801: map id to its statue position strings. Each string is
        /// '_'-separated; its second and third fields are grid coordinates and its fourth is an NPC
        /// id.
        /// </summary>
        private Dictionary<int, List<string>> statuePos = new Dictionary<int, List<string>>();
        /// <summary>
        /// Parsed from global config 1828: map id to rotation angles, read by index in
        /// F_GetBelongStatueRotation.
        /// </summary>
        private Dictionary<int, List<float>> belongStatueRot = new Dictionary<int, List<float>>();
        /// <summary>
        /// Map id to special small-map resource id, parsed from global config 944. The first entry
        /// for a map wins.
        /// </summary>
        private Dictionary<int, int> m_SpSmallMapResDict = new Dictionary<int, int>();
        #endregion

        #region Common
        public MapConfigDB() { }

        /// <summary>
        /// The loaders run independently of each other. GetRoleTypeResInfo adds to m_PlayerResInfo
        /// without clearing it, so running this a second time needs F_UnLoadNoUseConfigInfo first;
        /// otherwise every job is logged as a duplicate.
        /// </summary>
        public override void F_InitConfigInfo() {
            GetMapIdResInfo();
            GetRoleTypeResInfo();
            GetTransferInfo();
            GetSmallMapInfo();
            GetMonsterSmallmapInfo();
            GetCoordInfo();
            InitSpSmallMapConfig();
             AllMonster = ReadTable<int, CMonster>(CMonster.TableName);
        }

        /// <summary>
        /// Empties the table caches but keeps the collection objects, so later lookups simply miss
        /// until F_InitConfigInfo runs again. The cached CGlobal rows, statuePos and
        /// belongStatueRot stay filled. Because m_SpSmallMapConfig stays set, F_GetSpSmallMapResId
        /// will not rebuild m_SpSmallMapResDict on its own.
        /// </summary>
        public override void F_UnLoadNoUseConfigInfo() {
            if (m_MonsterRefreshInfo != null)
                m_MonsterRefreshInfo.Clear();
            if (m_Transfer != null)
                m_Transfer.Clear();
            if (m_SmallMapInfo != null)
                m_SmallMapInfo.Clear();
            if (m_PlayerResInfo != null)
                m_PlayerResInfo.Clear();
            if (m_MapResInfo != null)
                m_MapResInfo.Clear();
            if (m_monsterSmallmapInfo != null)
                m_monsterSmallmapInfo.Clear();
            if (m_coordInfo != null)
                m_coordInfo.Clear();
            if (m_monsterCoordDic != null)
                m_monsterCoordDic.Clear();
            if (AllMonster != null)
                AllMonster.Clear();
            if (m_jailSmallmapInfo != null)
                m_jailSmallmapInfo.Clear();
            if (m_SpSmallMapResDict != null)
                m_SpSmallMapResDict.Clear();
        }

        public List<CCoord> V_CoordInfo {
            // Returns the cached list itself, not a copy.
            get { return m_coordInfo; }
        }

        //缓存小地图上属于怪物坐标的数据
        private void GetMonsterSmallmapInfo() {
            // Both collections are cleared before refilling. Dictionary.Add on m_monsterCoordDic
            // throws if two rows share a q_monster_id.
            m_monsterSmallmapInfo.Clear();
            m_monsterCoordDic.Clear();
            CMonsterCoord info = null;
            CfgManager.GetInstance().Foreach<CMonsterCoord>(CMonsterCoord.TableName, obj => {
                info = (CMonsterCoord)obj;
                if (info != null) {
                    m_monsterCoordDic.Add(info.q_monster_id, info);
                    // Rows are grouped into per-map lists, and a list is created on the first row
                    // of each map. The same row object is shared by every grouping.
                    if (m_monsterSmallmapInfo.ContainsKey(info.q_map)) {
                        m_monsterSmallmapInfo[info.q_map].Add(info);
                    } else {
                        List<CMonsterCoord> monsterlist = new List<CMonsterCoord>();
                        monsterlist.Add(info);
                        m_monsterSmallmapInfo.Add(info.q_map, monsterlist);
                    }

                    //监狱地图数据
                    if (m_jailSmallmapInfo.ContainsKey(info.q_jail_map)) {
                        // Each row is also filed under q_jail_map with no filter, so rows whose
                        // q_jail_map is 0 form a list under key 0.
                        m_jailSmallmapInfo[info.q_jail_map].Add(info);
                    } else {
                        List<CMonsterCoord> monsterlist = new List<CMonsterCoord>();
                        monsterlist.Add(info);
                        m_jailSmallmapInfo.Add(info.q_jail_map, monsterlist);
                    }
                }
                return false;
            });
        }

        //缓存小地图上属于其他坐标标志的数据
        private void GetCoordInfo() {
            m_coordInfo = CfgManager.GetInstance().getAllCfgItems<CCoord>(CCoord.TableName);
        }

        private void GetMapIdResInfo() {
            m_MapResInfo = CfgManager.GetInstance().getAllCfgItems<int, CMap>(CMap.TableName);
        }

        private void GetTransferInfo() {
            m_Transfer = CfgManager.GetInstance().getAllCfgItems<int, CTransfer>(CTransfer.TableName);
        }

        private void GetSmallMapInfo() {
            m_SmallMapInfo = CfgManager.GetInstance().getAllCfgItems<int, CSmallmap>(CSmallmap.TableName);
        }

        private void GetRoleTypeResInfo() {
            CRoleresource info = null;
            CfgManager.GetInstance().Foreach<CRoleresource>(CRoleresource.TableName, obj => {
                info = (CRoleresource)obj;
                // A duplicate job is logged and skipped, so the first row for each job wins.
                if (m_PlayerResInfo.ContainsKey(info.job)) {
                    Debuger.LogError("已经存在相同职业在q_roleresource表中，重复id为：" + info.job);
                } else {
                    m_PlayerResInfo.Add(info.job, info);
                }
                return false;
            });
        }

        public bool F_IsInJailMap(int mapid) {
            // The config row is cached on the first successful fetch. While it is missing, every
            // call asks DBMgr again and returns false.
            if (jailMapConfig == null) {
                jailMapConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(926);
            }
            if (jailMapConfig == null) return false;
            // Entries are compared as strings against mapid.ToString(). For example, "10|20" with
            // mapid 20 matches, while an entry of " 20" or "020" would not.
            string[] mapArray = jailMapConfig.q_string_value.Split('|');
            for (int i = 0; i < mapArray.Length; i++) {
                if (mapArray[i].Equals(mapid.ToString()))
                    return true;
            }
            return false;
        }

        //获取地图上的怪物坐标信息
        public List<CMonsterCoord> F_GetMonsterSmallMapInfo(int pId) {
            // A jail map returns its jail list only when one exists; otherwise it falls through to
            // the normal per-map list. The result is null when neither has the map, and the cached
            // list itself is returned.
            if (F_IsInJailMap(pId) && m_jailSmallmapInfo.ContainsKey(pId)) {
                return m_jailSmallmapInfo[pId];
            }
            if (m_monsterSmallmapInfo.ContainsKey(pId)) {
                return m_monsterSmallmapInfo[pId];
            }
            return null;
        }

        //获取怪物在小地图上的坐标
        public CMonsterCoord F_GetMonsterCoordByMonster(int pId) {
            if (m_monsterCoordDic.ContainsKey(pId)) {
                return m_monsterCoordDic[pId];
            } else {
                return null;
            }
        }

        //加载场景缓存信息
        public void F_LoadNewMapConfigInfo(int pMapId) {
            LoadMapHasMonsterInfo(pMapId);
        }

        //清除当前场景缓存
        public void F_UnLoadCurMapConfigInfo() {
            m_MonsterRefreshInfo.Clear();
        }

        /// <summary>
        /// Walks the whole CSceneMonsterArea table and keeps the rows of pMapId keyed by model; a
        /// later row for the same model overwrites an earlier one. The cache is cleared first, so
        /// only one map's data is held at a time.
        /// </summary>
        private void LoadMapHasMonsterInfo(int pMapId) {
            m_MonsterRefreshInfo.Clear();
            CSceneMonsterArea HasMonster = null;
            CfgManager.GetInstance().Foreach<CSceneMonsterArea>(CSceneMonsterArea.TableName, obj => {
                HasMonster = (CSceneMonsterArea)obj;
                if (HasMonster.q_mapid == pMapId) {
                    m_MonsterRefreshInfo[HasMonster.q_monster_model] = HasMonster;
                }
                return false;
            });
        }

        public CSceneMonsterArea F_GetMapMonsterRefreshInfo(int pMonsterId) {
            // F_LoadNewMapConfigInfo must have run for the current map first. A miss is logged as
            // an error and returns null.
            if (m_MonsterRefreshInfo.ContainsKey(pMonsterId)) {
                return m_MonsterRefreshInfo[pMonsterId];
            } else {
                Debuger.LogError("没有在地图上找到刷怪点信息缓存，怪物ID为：" + pMonsterId);
                return null;
            }
        }

        public CMonster F_GetMonsterById(int monsterId) {
            // Same as F_GetMapMonsterInfo with EM_MonsterType.None, so an unknown id falls back
            // only to the Default_888888888 entry.
            return F_GetMapMonsterInfo(monsterId, EM_MonsterType.None);
        }
        //所有高于玩家等级的怪物模型资源
        public List<string> F_GetMonsterListUpLevel(int pLevel) {
            // Works in two passes. The first collects the resources used by any monster at or
            // below pLevel; the second returns the resources of all other monsters. A resource
            // shared with a lower monster is excluded: monsters of grade 10 and 50 both using "x",
            // plus one of grade 50 using "y", give ["y"] for level 20. The second pass does not
            // deduplicate, so an id repeats once for each higher monster using it.
            List<string> lowLevelRes = new List<string>();
            foreach (int key in AllMonster.Keys) {
                if (AllMonster[key].q_grade <= pLevel) {
                    string resId = AllMonster[key].q_sculpt_resid;
                    if (!lowLevelRes.Contains(resId)) {
                        lowLevelRes.Add(resId);
                    }
                }
            }
            List<string> heightLevelRes = new List<string>();
            foreach (int key in AllMonster.Keys) {
                string resId = AllMonster[key].q_sculpt_resid;
                if (!lowLevelRes.Contains(resId)) {
                    heightLevelRes.Add(resId);
                }
            }
            return heightLevelRes;
        }

        //所有高于玩家等级的地图资源
        public List<string> F_GetMapListUpLevel(int pLevel) {
            // Same two-pass filter over maps using q_map_min_level. A map resource that is also
            // used by any map open at pLevel is left out.
            List<string> lowLevelRes = new List<string>();
            List<string> heightLevelRes = new List<string>();
            foreach (int key in m_MapResInfo.Keys) {
                string resId = m_MapResInfo[key].q_mapresid;
                if (m_MapResInfo[key].q_map_min_level <= pLevel && !lowLevelRes.Contains(resId)) {
                    lowLevelRes.Add(resId);
                }
            }
            foreach (int key in m_MapResInfo.Keys) {
                string resId = m_MapResInfo[key].q_mapresid;
                if (!lowLevelRes.Contains(resId)) {
                    heightLevelRes.Add(resId);
                }
            }
            return heightLevelRes;
        }

        public CMonster F_GetMapMonsterInfo(int pMonsterId, EM_MonsterType pType = EM_MonsterType.None) {
            // On a miss a warning is logged. A Boss then tries the Default_999999999 row first,
            // and every type then tries Default_888888888. The result is null when those rows are
            // missing.
            if (AllMonster.ContainsKey(pMonsterId)) {
                return AllMonster[pMonsterId];
            } else {
                Debuger.LogWarning("没有在地图上找到怪物信息缓存，怪物ID为：" + pMonsterId);
                if (pType == EM_MonsterType.Boss && AllMonster.ContainsKey(EM_MonsterDefaultCfg.Default_999999999)) {
                    return AllMonster[EM_MonsterDefaultCfg.Default_999999999];
                }
                if (AllMonster.ContainsKey(EM_MonsterDefaultCfg.Default_888888888)) {
                    return AllMonster[EM_MonsterDefaultCfg.Default_888888888];
                }
                return null;
            }
        }

        /// <summary>
        /// Lazily parses four global configs, each behind its own null check so it runs once.
        /// Config 1801 has the form "mapId:pos|pos;..." and goes into statuePos. Config 1828 has
        /// the form "mapId|angle_angle;..." and goes into belongStatueRot. Configs 1818 and 1820
        /// are kept as raw strings for F_GetWorshipPlaceAxis and F_GetWorshipStatueNpcId.
        /// </summary>
        private void GetData() {
            if (defalutCfg == null) {
                defalutCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1801);
                string[] mapInfos = defalutCfg.q_string_value.Split(';');
                for (int i = 0; i < mapInfos.Length; i++) {
                    string[] infos = mapInfos[i].Split(':');
                    int mapId = int.Parse(infos[0]);
                    // A repeated map id keeps its first position list.
                    if (statuePos.ContainsKey(mapId)) {
                    } else {
                        string[] posStrs = infos[1].Split('|');
                        List<string> posIds = new List<string>();
                        for (int j = 0; j < posStrs.Length; j++) {
                            posIds.Add(posStrs[j]);
                        }
                        statuePos.Add(mapId, posIds);
                    }
                }
            }

            if (jobCfg == null) {
                jobCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1820);
            }

            if (traceCfg == null) {
                traceCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1818);
            }

            //据点旋转角度值
            if (belongCfg == null) {
                belongCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1828);
                string[] mapInfos = belongCfg.q_string_value.Split(';');
                for (int i = 0; i < mapInfos.Length; i++) {
                    string[] infos = mapInfos[i].Split('|');
                    int mapId = int.Parse(infos[0]);
                    if (!belongStatueRot.ContainsKey(mapId)) {
                        List<float> angleVal = new List<float>();
                        string[] tempArr = infos[1].Split('_');
                        for (int j = 0; j < tempArr.Length; j++) {
                            angleVal.Add(float.Parse(tempArr[j]));
                        }
                        belongStatueRot.Add(mapId, angleVal);
                    }
                }
            }
        }

        /// <summary>
        /// Reads only belongStatueRot, which GetData fills, so it returns 0 until some GetData
        /// caller has run. idx must lie within that map's angle list.
        /// </summary>
        public float F_GetBelongStatueRotation(int mapId, int idx) {
            if (belongStatueRot.ContainsKey(mapId)) {
                return belongStatueRot[mapId][idx];
            }
            return 0;
        }
        /// <summary>
        /// Config 1818 holds "lo-hi:axis" entries split by ';'. Level 0 returns the first entry's
        /// axis whatever its range. Any other level takes the first entry with lo &lt;= level &lt;
        /// hi, so with "1-10:A;10-20:B" level 10 gives B. A level in no range returns an empty
        /// string.
        /// </summary>
        public string F_GetWorshipPlaceAxis(long level) {
            GetData();
            string[] traceLevelInfo = traceCfg.q_string_value.Split(';');
            if (level == 0) {
                string[] first = traceLevelInfo[0].Split(':');
                return first[1];
            }
            for (int i = 0; i < traceLevelInfo.Length; i++) {
                string[] aixInfo = traceLevelInfo[i].Split(':');
                string[] lvInfo = aixInfo[0].Split('-');
                if (int.Parse(lvInfo[0]) <= level && level < int.Parse(lvInfo[1])) {
                    return aixInfo[1];
                }
            }
            return string.Empty;
        }
        //当前地图是否是膜拜地图
        public bool F_IsWorshipMap(int mapId) {
            GetData();
            return statuePos.ContainsKey(mapId) ? true : false;
        }

        //获取此地图的塑像数量
        public int F_GetStatueNum(int mapId) {
            // Does not call GetData and indexes directly. It needs an earlier GetData caller such
            // as F_IsWorshipMap, and the map must be in statuePos; otherwise the indexer throws
            // KeyNotFoundException.
            return statuePos[mapId].Count;
        }
        //获取膜拜NPCID
        public int F_GetWorshipStatueNpcId(int mapId, int job, int idx) {
            // Job 0 reads the NPC id from the fourth '_' field of the map's idx-th statue
            // position. Any other job takes it from the "job_npc" entries of config 1820, split by
            // ';'. Returns 0 when nothing matches.
            GetData();
            int npcId = 0;
            if (job == 0) {  //第一个膜拜点的NPC
                if (statuePos.ContainsKey(mapId)) {
                    List<string> strs = statuePos[mapId];
                    if (idx < strs.Count) {
                        string posId = strs[idx];
                        string[] datas = posId.Split('_');
                        npcId = int.Parse(datas[3]);  //当前为配置一致，
                    }
                }
            } else {
                string[] datas = jobCfg.q_string_value.Split(';');
                // The loop has no break, so if several entries share a job, the last one wins.
                for (int i = 0; i < datas.Length; i++) {
                    string[] npcDatas = datas[i].Split('_');
                    if (int.Parse(npcDatas[0]) == job) {
                        npcId = int.Parse(npcDatas[1]);
                    }
                }
            }
            return npcId;
        }

        //获取NPC的反转格子坐标
        public Vector2 F_GetStatueGridPos(int mapId, int idx) {
            GetData();
            // Returns Vector2.zero for an unknown map or an idx past the end; idx must not be
            // negative. The second and third '_' fields give the x and y grid values.
            Vector2 pos = Vector2.zero;
            if (statuePos.ContainsKey(mapId)) {
                List<string> strs = statuePos[mapId];
                if (idx < strs.Count) {
                    string posId = strs[idx];
                    string[] datas = posId.Split('_');
                    pos = new Vector2(float.Parse(datas[1]), float.Parse(datas[2]));
                }
            }
            return pos;
        }
        ///<summary>
        ///根据地图Id获取字段
        ///</summary>
        ///<param name="pId">地图Id</param>
        public CMap F_GetMapInfo(int pId) {
            if (m_MapResInfo.ContainsKey(pId)) {
                return m_MapResInfo[pId];
            }
            Debuger.LogError("F_GetMapInfo:" + pId + " failed");
            return null;
        }

        public string F_GetMapResNameById(int pId) {
            if (m_MapResInfo.ContainsKey(pId)) {
                return m_MapResInfo[pId].q_mapresid;
            }
            Debuger.LogError("没有找到玩家所在地图的场景资源名称，请检查id为" + pId + "的地图是否没有在配置表中设置地图信息");
            return string.Empty;
        }

        public string F_GetMapNameById(int pId) {
            if (m_MapResInfo.ContainsKey(pId)) {
                return m_MapResInfo[pId].q_map_name;
            }
            Debuger.LogError("没有找到玩家所在地图的场景资源名称，请检查id为" + pId + "的地图是否没有在配置表中设置地图信息");
            return string.Empty;
        }

        /// <summary>
        /// Caches config 944 and parses its "mapId|resId" entries, split by ';'. The ContainsKey
        /// check keeps the first resId for a map, so running again over the same string adds
        /// nothing. If the config is missing, the dictionary stays empty.
        /// </summary>
        private void InitSpSmallMapConfig() {
            if (m_SpSmallMapConfig == null) {
                m_SpSmallMapConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(944);
            }
            if (m_SpSmallMapConfig == null) {
                return;
            }
            string[] dataArray = m_SpSmallMapConfig.q_string_value.Split(';');
            for (int i = 0; i < dataArray.Length; i++) {
                string[] infos = dataArray[i].Split('|');
                int mapId = int.Parse(infos[0]);
                int resId = int.Parse(infos[1]);
                if (!m_SpSmallMapResDict.ContainsKey(mapId)) {
                    m_SpSmallMapResDict.Add(mapId, resId);
                }
            }
        }

        public int F_GetSpSmallMapResId(int mapId) {
            // Init is retried only while the config row is missing. An unknown map returns 0.
            if (m_SpSmallMapConfig == null) {
                InitSpSmallMapConfig();
            }
            if (m_SpSmallMapResDict.ContainsKey(mapId)) {
                return m_SpSmallMapResDict[mapId];
            }
            return 0;
        }

        /// <summary>
        /// Returns q_map_prefabs, not q_mapresid. The error text is the same one
        /// F_GetMapResNameById logs.
        /// </summary>
        public string F_GetMapCameraNameById(int pId) {
            if (m_MapResInfo.ContainsKey(pId)) {
                return m_MapResInfo[pId].q_map_prefabs;
            }
            Debuger.LogError("没有找到玩家所在地图的场景资源名称，请检查id为" + pId + "的地图是否没有在配置表中设置地图信息");
            return string.Empty;
        }

        public Dictionary<int, CTransfer> F_GetAllTransferInfo() {
            // Returns the cached dictionary itself, not a copy.
            return this.m_Transfer;
        }

        public CTransfer F_GetDirectTransferInfo(int pToMapId) {
            // Scans every transfer for one with q_tran_from_map 0 that targets pToMapId. Returns
            // the first match in dictionary enumeration order, or null.
            foreach (var value in m_Transfer) {
                if (value.Value.q_tran_from_map == 0 && value.Value.q_tran_to_map == pToMapId) {
                    return value.Value;
                }
            }
            return null;
        }

        public CTransfer F_GetTransferInfoById(int pId) {
            if (m_Transfer.ContainsKey(pId)) {
                return m_Transfer[pId];
            }
            return null;
        }

        public CSmallmap F_GetSmallMapInfoByMap(int pMapId) {
            if (m_SmallMapInfo.ContainsKey(pMapId)) {
                return m_SmallMapInfo[pMapId];
            }
            return null;
        }

        public string F_GetAllMapMonsterHasSkillInfo() {
            // Collects each distinct q_default_skill in first-seen order and joins them with ';'.
            // For example, "a", "b", "a" gives "a;b", and no monsters gives an empty string.
            List<string> list = new List<string>();

            foreach (var item in AllMonster) {
                string skillInfo = item.Value.q_default_skill;
                if (!list.Contains(skillInfo)) {
                    list.Add(skillInfo);
                }
            }

            string info = string.Empty;
            for (int i = 0; i < list.Count; i++) {
                info += list[i];
                if (i != list.Count - 1) {
                    info += ";";
                }
            }
            return info;
        }

        public string F_GetJobResInMap(EM_JobType pType) {
            // Tries the exact job first. On a miss it logs an error, retries with the id from
            // UtilJob.F_GetBaseJobId, and then returns an empty string.
            if (m_PlayerResInfo.ContainsKey((int)pType)) {
                return m_PlayerResInfo[(int)pType].model_resourse;
            }
            Debuger.LogError("没有找到指定职业的地图模型名称，职业为：" + pType);
            //返回一个基础职业的地图名称资源
            int basejob = Common.UtilJob.F_GetBaseJobId((int)pType);
            if (m_PlayerResInfo.ContainsKey(basejob)) {
                return m_PlayerResInfo[basejob].model_resourse;
            }
            return string.Empty;
        }

        public string F_GetJobResInSelJob(EM_JobType pType) {
            if (m_PlayerResInfo.ContainsKey((int)pType)) {
                return String.Empty;
            }
            Debuger.LogError("没有找到指定职业的选职业模型名称，职业为：" + pType);
            return string.Empty;
        }

        public string F_GetJobDefaultAmor(EM_JobType pType) {
            // Uses the same exact-then-base-job lookup as F_GetJobResInMap, but reads first_equip.
            if (m_PlayerResInfo.ContainsKey((int)pType)) {
                return m_PlayerResInfo[(int)pType].first_equip;
            }
            Debuger.LogError("没有找到指定职业的默认装备模型，职业为：" + pType);
            //返回一个基础职业的默认装备模型
            int basejob = Common.UtilJob.F_GetBaseJobId((int)pType);
            if (m_PlayerResInfo.ContainsKey(basejob)) {
                return m_PlayerResInfo[basejob].first_equip;
            }
            return string.Empty;
        }

        #endregion
    }
}
