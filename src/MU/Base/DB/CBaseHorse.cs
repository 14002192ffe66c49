/*
 * Keeps a list of horse records, each with a layer, level and current experience, and answers
 * queries by scanning it in order. The queries cover per-layer level, experience and config, the
 * highest layer, and whether each record has reached its layer's maximum level. F_SetHorseState
 * chooses the displayed layer and derives its level from the records. V_HorseCurCfg fetches the
 * matching config from the horse config database and caches it until the display layer or level
 * changes. V_CurHorseRes turns that config's horse_id into a resource path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.Base.DB
{
    public class CBaseHorse
    {

        /// <summary>
        /// Every query below scans this list, and a layer may appear more than once: the last match
        /// wins for the level map and for experience, the first match wins for config, and the
        /// highest level wins for F_GetHorseLevel.
        /// </summary>
        protected List<MU.Data.Net.HorseInfo> m_horseRecords;

        public bool V_IsRideState;

        public bool V_IsPlayer;

        public int V_IsPlayerLevel;

        public int V_DisplayLayer = 1;

        public int V_DisplayLevel = 1;

        private Data.Config.CHorse m_horseCurCfg;

        /// <summary>
        /// Starts at -1 so the first read of V_HorseCurCfg always queries the database.
        /// </summary>
        private int m_CfgCurLayer = -1;

        private int m_CfgCurLv = -1;

        /// <summary>
        /// 一阶坐骑的等级数
        /// </summary>
        public int V_OneStageLv = 12;

        public List<Property.CSkillItem> V_SkillInfo;

        public Data.Config.CHorse V_HorseCurCfg
        {
            get
            {
                // Refetches when the display layer or level differs from the cached pair, or when
                // the last lookup gave null; e.g. a display of (2,5) after a cached (2,4) triggers
                // a new query.
                if (m_CfgCurLayer != V_DisplayLayer || m_CfgCurLv != V_DisplayLevel || m_horseCurCfg == null)
                {
                    m_CfgCurLayer = V_DisplayLayer;
                    m_CfgCurLv = V_DisplayLevel;
                    m_horseCurCfg = Manager.DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(m_CfgCurLayer, m_CfgCurLv, V_IsPlayerLevel, V_IsPlayer);
                }
                return m_horseCurCfg;
            }
        }

        public string V_CurHorseRes
        {
            // Dereferences V_HorseCurCfg, so the config lookup must return a config.
            get { return Tool.PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.RoleHorse, V_HorseCurCfg.horse_id); }
        }

        /// <summary>
        /// 得到所有坐骑信息
        /// </summary>
        /// <returns></returns>
        public List<Data.Net.HorseInfo> F_GethorseRecords()
        {
            return m_horseRecords;
        }

        /// <summary>
        /// 得到所有坐骑第一维对应的第二维等级
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, int> F_GetAllHorseLevel()
        {
            // For a repeated layer, later records overwrite earlier ones: (1,5) then (1,8) gives
            // {1:8}. Returns null, not an empty dictionary, when the list is null.
            Dictionary<int, int> records = null;
            if (m_horseRecords != null)
            {
                records = new Dictionary<int, int>();
                for (int i = 0; i < m_horseRecords.Count; i++)
                {
                    Data.Net.HorseInfo horseinfo = m_horseRecords[i];
                    if (!records.ContainsKey(horseinfo.layer))
                    {
                        records.Add(horseinfo.layer, horseinfo.level);
                    }
                    else
                    {
                        records[horseinfo.layer] = horseinfo.level;
                    }
                }

            }
            return records;
        }

        /// <summary>
        /// 判断解锁的是否都已经满级
        /// </summary>
        /// <returns></returns>
        public bool F_IsAllUnlockHorseMaxLevel()
        {
            // Returns true for a null or empty list, and stops at the first record whose level is
            // below its layer's maximum from the config database.
            bool isall = true;
            if (m_horseRecords != null)
            {
                for (int i = 0; i < m_horseRecords.Count; i++)
                {
                    Data.Net.HorseInfo horseinfo = m_horseRecords[i];
                    int maxlevel = Manager.DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(horseinfo.layer);
                    if (horseinfo.level < maxlevel)
                    {
                        isall = false;
                        break;
                    }
                }
            }
            return isall;
        }

        public bool F_IsUnLockHorse(int pLayer)
        {
            bool islock = false;
            // Requires a non-null list and returns true as soon as any record has layer pLayer.
            for (int i = 0; i < m_horseRecords.Count; i++)
            {
                Data.Net.HorseInfo info = m_horseRecords[i];
                if (info.layer == pLayer)
                {
                    return true;
                }
            }
            return islock;
        }

        /// <summary>
        /// 返回当前第一维对应的第二为等级
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public int F_GetHorseLevel(int layer)
        {
            // Starting at 1 means the result is the highest matching level but never below 1:
            // records (2,3),(2,7) give 7, while no record or (2,0) gives 1.
            int lev = 1;
            if (m_horseRecords != null)
            {
                for (int i = 0; i < m_horseRecords.Count; i++)
                {
                    Data.Net.HorseInfo horseinfo = m_horseRecords[i];
                    if (horseinfo.layer == layer && horseinfo.level > lev)
                    {
                        lev = horseinfo.level;
                    }
                }
            }
            return lev;
        }

        /// <summary>
        /// 返回当前第一维对应的第二为等级剩余的经验值
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public int F_GetCurHorseExp(int layer)
        {
            // The last matching record's curExp wins, and the result is 0 when no record has the
            // layer.
            int lev = 0;
            if (m_horseRecords != null)
            {
                for (int i = 0; i < m_horseRecords.Count; i++)
                {
                    Data.Net.HorseInfo horseinfo = m_horseRecords[i];
                    if (horseinfo.layer == layer)
                    {
                        lev = horseinfo.curExp;
                    }
                }
            }
            return lev;
        }

        /// <summary>
        /// 获取坐骑配置信息
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public Data.Config.CHorse F_GetHorseCfg(int layer)
        {
            Data.Config.CHorse horse = null;
            if (m_horseRecords != null)
            {
                for (int i = 0; i < m_horseRecords.Count; i++)
                {
                    Data.Net.HorseInfo horseinfo = m_horseRecords[i];
                    if (horseinfo.layer == layer)
                    {
                        // Uses the first matching record's level and passes 0 and false, where
                        // V_HorseCurCfg passes V_IsPlayerLevel and V_IsPlayer. Returns null when
                        // no record matches.
                        return Manager.DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(layer, horseinfo.level, 0, false);
                    }
                }
            }
            return horse;
        }

        /// <summary>
        /// 取得当前自己购买到的
        /// </summary>
        /// <returns></returns>
        public int F_GetCurHorseMaxLayer()
        {
            // Returns the highest layer among the records, or 0 when the list is null, empty or
            // holds only layers of 0 or below.
            int maxlayer = 0;
            if (m_horseRecords != null)
            {
                for (int i = 0; i < m_horseRecords.Count; i++)
                {
                    Data.Net.HorseInfo horseinfo = m_horseRecords[i];
                    if (horseinfo.layer > maxlayer)
                    {
                        maxlayer = horseinfo.layer;
                    }
                }
            }
            return maxlayer;
        }

        /// <summary>
        /// 刷新用户缓存数据
        /// </summary>
        /// <param name="pLayer"></param>
        /// <param name="pLevel"></param>
        public virtual void F_SetHorseExp(int pLayer, int pExp, int pLevel)
        {
            // Requires a non-null list. Each record with layer pLayer is assigned pLevel and pExp,
            // and nothing is added when no record matches.
            for (int i = 0; i < m_horseRecords.Count; i++)
            {
                Data.Net.HorseInfo info = m_horseRecords[i];
                if (info.layer == pLayer)
                {
                    info.level = pLevel;
                    info.curExp = pExp;
                }
            }
        }

        public virtual void F_SetHorseState(int pLayer, bool pState)
        {
            V_DisplayLayer = pLayer;
            V_IsRideState = pState;
            // The display level comes from the records, so a layer with no record shows level 1.
            // V_HorseCurCfg picks up the change on its next read.
            V_DisplayLevel = F_GetHorseLevel(pLayer);
            if (V_IsPlayer && V_DisplayLevel == 0)
            {
                V_DisplayLevel = 1;
            }
        }

    }
}
