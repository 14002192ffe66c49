/*
 * Holds horse config rows grouped by layer and then by level; InitHouseInfo loads them from
 * CfgManager and F_UnLoadNoUseConfigInfo clears them. Queries scan one layer's level map to derive
 * its highest level, its first model-unlock level, or the experience still needed to reach the top
 * level. GetHouseConfig substitutes the layer 1 level 1 row for a missing pair.
 * F_GetNextStateHorseNeed reloads the table itself when the map is empty; the other queries just
 * return zero or empty results.
 */
using System.Collections.Generic;

namespace MU.Data.Config
{
    public class CHouseConfigDB : MU.Base.DB.ConfigBase
    {
        public const int HorseStepLevel = 12;
        /// <summary>
        /// Maps a layer to a level-to-row map; a repeated layer/level pair makes the loader's Add
        /// throw.
        /// </summary>
        private Dictionary<int, Dictionary<int, CHorse>> m_CHorseQuality = new Dictionary<int, Dictionary<int, CHorse>>();


        public CHouseConfigDB()
        {
 
        }

        public override void F_InitConfigInfo()
        {
            InitHouseInfo();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_CHorseQuality.Clear();
        }

        /// <summary>
        /// On a miss it logs the pair and returns the layer 1 level 1 row. If that row is also
        /// absent, the indexer throws KeyNotFoundException.
        /// </summary>
        public CHorse GetHouseConfig(int q_layer, int q_level, int playerLevel = 0, bool isPlayer = false)
        {
            if (m_CHorseQuality.ContainsKey(q_layer) && m_CHorseQuality[q_layer].ContainsKey(q_level))
                return m_CHorseQuality[q_layer][q_level];
            Debuger.LogError("没有找到坐骑信息 id:" + q_layer + "_" + q_level);
            return m_CHorseQuality[1][1];

        }

        /// <summary>
        /// Sums q_horse_exp of every row in the layer at or above q_level, including the current
        /// level. For levels 1..3 worth 10, 20 and 30, q_level 2 gives 50. At top level 3 the
        /// result is 0, as it is for an unknown layer or level.
        /// </summary>
        public int F_GetNextStateHorseNeed(int q_layer, int q_level)
        {
            int needZhuLingZhi = 0;
            // Loads lazily when nothing is held, for example after an unload, so this query still
            // works without an explicit init.
            if(m_CHorseQuality.Count==0)
            {
                Debuger.Log("未加载坐骑数据，加载坐骑数据");
                InitHouseInfo();
            }
            CHorse lCHore = null;
            if (m_CHorseQuality.ContainsKey(q_layer))
            {
                Dictionary<int, CHorse> hash = m_CHorseQuality[q_layer];
                if (hash.ContainsKey(q_level))
                {
                    lCHore = hash[q_level];
                    int maxLev = F_GetHouseMaxLev(q_layer);
                    if(lCHore.q_level != maxLev)
                    {
                    
                        Dictionary<int, CHorse>.Enumerator enumerator = hash.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            if(enumerator.Current.Value.q_level>=q_level)
                            { 
                                needZhuLingZhi += enumerator.Current.Value.q_horse_exp;
                            }
                        }
                        enumerator.Dispose();
                    
                    }
                }
                
            }

            return needZhuLingZhi;
        }

        /// <summary>
        /// Returns the highest q_level in the layer rather than the entry count, or 0 for an
        /// unknown layer.
        /// </summary>
        public int F_GetHouseMaxLev(int q_layer)
        {
            int maxLev = 0;
            if(m_CHorseQuality.ContainsKey(q_layer))
            {
                Dictionary<int, CHorse>.Enumerator enumerator = m_CHorseQuality[q_layer].GetEnumerator();
                
                while(enumerator.MoveNext())
                {
                    if(enumerator.Current.Value.q_level>maxLev)
                    {
                        maxLev = enumerator.Current.Value.q_level;
                    }
                }
                enumerator.Dispose();
            }
            return maxLev;
        }

        /// <summary>
        /// Finds the lowest level whose q_model_unlock is positive. 0 means "none found yet" and is
        /// also the result when no row unlocks or the layer is unknown.
        /// </summary>
        public int F_GetUnLockLevel(int q_layer)
        {
            int unLockLev = 0;
            if (m_CHorseQuality.ContainsKey(q_layer))
            {
                Dictionary<int, CHorse>.Enumerator enumerator = m_CHorseQuality[q_layer].GetEnumerator();

                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Value.q_model_unlock > 0)
                    {
                        if (enumerator.Current.Value.q_level < unLockLev||unLockLev==0)
                        {
                            unLockLev = enumerator.Current.Value.q_level;
                        }
                    }
                }
                enumerator.Dispose();
            }

            return unLockLev;
        }

        /// <summary>
        /// With no unlock row, F_GetUnLockLevel gives 0, so any level of 0 or more counts as
        /// unlocked. With unlock level 4, level 3 returns false and level 4 returns true.
        /// </summary>
        public bool F_IsThisLevelUnLockHorse(int q_layer, int q_level)
        {
            bool returnVal = false;
            int lev = F_GetUnLockLevel(q_layer);
            if (q_level >= lev)
            {
                returnVal = true;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the largest layer id present, or 0 when nothing is loaded.
        /// </summary>
        public int F_GetHouseMaxType()
        {
            Dictionary<int, Dictionary<int, CHorse>>.Enumerator enumerator = m_CHorseQuality.GetEnumerator();
            int maxType = 0;

            while (enumerator.MoveNext())
            {

                if (enumerator.Current.Key>maxType)
                {
                    maxType = enumerator.Current.Key;
                }
            }
            enumerator.Dispose();
            return maxType;
        }

        /// <summary>
        /// Returns the layer ids sorted ascending, regardless of dictionary enumeration order.
        /// </summary>
        public List<int> F_GetAllHorseLayer()
        {
            List<int> list = new List<int>();
            Dictionary<int, Dictionary<int,CHorse>>.Enumerator hor = m_CHorseQuality.GetEnumerator();
            while (hor.MoveNext())
            {
                if (!list.Contains(hor.Current.Key))
                {
                    list.Add(hor.Current.Key);
                }
            }
            hor.Dispose();
            list.Sort();

            return list;
        }

        /// <summary>
        /// Creates a layer's level map the first time that layer appears, then adds the row under
        /// its level.
        /// </summary>
        private void InitHouseInfo()
        {
            CHorse cHorseQuality = null;
            CfgManager.GetInstance().Foreach<CHorse>(CHorse.TableName, (obj) =>
            {
                cHorseQuality = (CHorse)obj;
                if (!m_CHorseQuality.ContainsKey(cHorseQuality.q_layer))
                {
                    Dictionary<int, CHorse> hashQ = new Dictionary<int, CHorse>();
                    m_CHorseQuality.Add(cHorseQuality.q_layer, hashQ);
                }
                m_CHorseQuality[cHorseQuality.q_layer].Add(cHorseQuality.q_level, cHorseQuality);
                return false;
            }); 
        }
    }
}
