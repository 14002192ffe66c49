/*
 * Holds item and equipment configuration for lookups at run time. F_InitConfigInfo loads keyed
 * tables through ReadTable and list tables through CfgManager, then derives the shield and eragon
 * lists from the item cache and the forge index m_DicForgeMax from the CEquipSoul rows. Most
 * getters scan a list or dictionary and return the first matching row, or null, -1 or 0 when
 * nothing matches; a few query CfgManager on every call instead of a cached field.
 * F_InitConfigInfo must run before the getters that read table fields, since those fields start
 * null. F_UnLoadNoUseConfigInfo empties most caches but keeps the derived lists, m_DicSecurity and
 * the forge tables.
 */
using System;
using System.Collections.Generic;
using MU.Manager;
using MU.Base.DB;
using MU.Common;

namespace MU.Data.Config
{
    public class CItemConfigDB : ConfigBase
    {
        // cache @CItem info key=modelId(Int) value=CItem
        private Dictionary<int, CItem> m_CacheItemInfo;
        // cache @ItemStrengC key=q_level&&q_tempid value=ItemStrengCConfig
        private Dictionary<string, CItemStrength> m_CacheItemStrengthInfo;

        //ItemRefine
        //精炼位置表
        private List<CRefinePosition> m_CRefinePosition;
        //精炼属性表
        private List<CRefineAttribute> m_CRefineAttribute;
        //精炼锁定费用
        private List<CRefineLockCost> m_CRefineLockCost;
        //精炼属性配置
        private List<CRefineAttr> m_CRefineAttr;
        //属性激活配置
        private List<CAttrActive> m_CAttrActive;
        //激活属性表
        private Dictionary<int, CActivationAttribute> m_activationAttrDic;
        //套装配置
        private Dictionary<int, CSuitNew> m_SuitNewInfos;
        //套装效果列表
        private Dictionary<int, CSuitEffect> m_SuitEffs;
        //洗练配置
        private Dictionary<string, CEquipPromote> m_EquipPurifyInfos;
	    //熔炼配置表
	    private List<CEquipSoul> m_CEquipSoul;
	    //熔炼特殊属性表
	    private List<CEquipSoulSpecial> m_CEquipSoulSpecial;
	    //熔炼普通属性表
	    private List<CEquipSoulNormal> m_CEquipSoulNormal;

        public CItemConfigDB()
            : base()
        {

        }
        //初始化所有配置表
        public override void F_InitConfigInfo()
        {
            // The item cache is loaded first because InitShieldInfo and InitEragonInfo below scan
            // it; moving them above this line would make them read a null dictionary.
            m_CacheItemInfo = ReadTable<int, CItem>(CItem.TableName);
            m_CacheItemStrengthInfo = ReadTable<string, CItemStrength>(CItemStrength.TableName);
            m_activationAttrDic = ReadTable<int, CActivationAttribute>(CActivationAttribute.TableName);
            m_SuitNewInfos = ReadTable<int, CSuitNew>(CSuitNew.TableName);
            m_SuitEffs = ReadTable<int, CSuitEffect>(CSuitEffect.TableName);
            m_EquipPurifyInfos = ReadTable<string, CEquipPromote>(CEquipPromote.TableName);
            // This replaces the empty dictionary from the field initializer, so getDicSecurity
            // returns the table instance read here and not that initial one.
            m_DicSecurity = ReadTable<int, CSecurity>(CSecurity.TableName);

            // These run after the keyed tables are read. Each Init method refills its own fields,
            // and the list-building ones clear first, so calling F_InitConfigInfo again rebuilds
            // them without duplicates.
            InitEquipRefineInfo();
            InitShieldInfo();
            InitEragonInfo();
            InitEquipForgeInfo();
        }

        private Dictionary<int, CSecurity> m_DicSecurity = new Dictionary<int, CSecurity>();

        /// <summary>
        /// 押镖物品表
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, CSecurity> getDicSecurity()
        {
            // Returns the live dictionary, so a caller that changes it changes what every other
            // caller sees.
            return m_DicSecurity;
        }

        //盾牌基础
        private List<CItem> m_shieldList = new List<CItem>();
        public List<CItem> F_GetShieldList()
        {
            return m_shieldList;
        }
        /// <summary>
        /// Collects every cached item whose q_type is 85 and orders them by ascending q_quality_lv.
        /// Clearing first keeps a repeated init from appending the same items twice.
        /// </summary>
        private void InitShieldInfo()
        {
            m_shieldList.Clear();
            using (Dictionary<int, CItem>.Enumerator iter = m_CacheItemInfo.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    CItem itemConf = iter.Current.Value;
                    if (itemConf.q_type == 85)
                    {
                        m_shieldList.Add(itemConf);
                    }
                }
            }
            // Null entries compare as equal to anything, so they do not throw here. List.Sort is
            // not stable, so items with the same q_quality_lv may come out in any order.
            m_shieldList.Sort((c1, c2) =>
            {
                if (c1 != null && c2 != null)
                {
                    return  c1.q_quality_lv.CompareTo(c2.q_quality_lv);
					
                }
                else
                {
                    return 0;
                }
            });
        }

        //虎魄基础
        private List<CItem> m_eragonList = new List<CItem>();
        public List<CItem> V_EragonList
        {
            get { return m_eragonList; }
        }
        /// <summary>
        /// Same pass as InitShieldInfo, but it keeps items whose q_type is 95. The list is sorted
        /// by ascending q_quality_lv and exposed through V_EragonList.
        /// </summary>
        private void InitEragonInfo()
        {
            m_eragonList.Clear();
            using (Dictionary<int, CItem>.Enumerator iter = m_CacheItemInfo.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    CItem itemConf = iter.Current.Value;
                    if (itemConf.q_type == 95)
                    {
                        m_eragonList.Add(itemConf);
                    }
                }
            }
            m_eragonList.Sort((c1, c2) =>
            {
                if (c1 != null && c2 != null)
                {
                    return  c1.q_quality_lv.CompareTo(c2.q_quality_lv);
					
                }
                else
                {
                    return 0;
                }
            });
        }


        /// <summary>
        /// 装备精炼
        /// </summary>
        private void InitEquipRefineInfo()
        {
            // These five lists are fetched once here and then searched linearly by the getters
            // below. Null rows are skipped only in the two CRefineAttr lookups.
            m_CRefinePosition =  CfgManager.GetInstance().getAllCfgItems<CRefinePosition>(CRefinePosition.TableName);
            m_CRefineAttribute = CfgManager.GetInstance().getAllCfgItems<CRefineAttribute>(CRefineAttribute.TableName);
            m_CRefineLockCost =CfgManager.GetInstance().getAllCfgItems<CRefineLockCost>(CRefineLockCost.TableName);
            m_CRefineAttr =CfgManager.GetInstance().getAllCfgItems<CRefineAttr>(CRefineAttr.TableName);
            m_CAttrActive =CfgManager.GetInstance().getAllCfgItems<CAttrActive>(CAttrActive.TableName);
        }

        /// <summary>
        /// 获取精炼属性信息
        /// </summary>
        public CRefineAttr F_GetNewRefineAttrIndex(int kind, int attrIndex)
        {
            if (null != m_CRefineAttr)
            {
                for (int i = 0; i < m_CRefineAttr.Count; i++)
                {
                    if (null != m_CRefineAttr[i] && m_CRefineAttr[i].q_kind == kind && m_CRefineAttr[i].q_attrid == attrIndex)
                    {
                        return m_CRefineAttr[i];
                    }
                }
            }
            return null;
        }

        public CRefineAttr F_GetNewRefineAttrId(int kind, int attrId)
        {
            if (null != m_CRefineAttr)
            {
                for (int i = 0; i < m_CRefineAttr.Count; i++)
                {
                    if (null != m_CRefineAttr[i] && m_CRefineAttr[i].q_kind == kind && m_CRefineAttr[i].q_attr == attrId)
                    {
                        return m_CRefineAttr[i];
                    }
                }
            }
            return null;
        }

        public CRefinePosition F_GetRefinePosition(int iPart)
        {
            // Part 10 is looked up as part 9, so both parts resolve to the same CRefinePosition
            // row.
            if (iPart == 10)
            {
                iPart = 9;
            }
            // Matching is done on q_define, and the first row found wins.
            for (int i = 0; i < m_CRefinePosition.Count; i++)
            {
                if (m_CRefinePosition[i].q_define == iPart)
                {
                    return m_CRefinePosition[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 装备熔铸
        /// </summary>
        private void InitEquipForgeInfo()
        {
            m_CEquipSoul = CfgManager.GetInstance().getAllCfgItems<CEquipSoul>(CEquipSoul.TableName);
            m_CEquipSoulSpecial = CfgManager.GetInstance().getAllCfgItems<CEquipSoulSpecial>(CEquipSoulSpecial.TableName);
            m_CEquipSoulNormal = CfgManager.GetInstance().getAllCfgItems<CEquipSoulNormal>(CEquipSoulNormal.TableName);

            // Maps each q_equip part to the index of its last row in m_CEquipSoul, because later
            // rows overwrite earlier ones. Example: rows at indices 2 and 4 both have q_equip 3,
            // so m_DicForgeMax[3] = 4. The two max getters therefore read whichever row for that
            // part comes last in the table.
            m_DicForgeMax.Clear();
            for (int i = 0; i < m_CEquipSoul.Count; i++)
            {
                m_DicForgeMax[m_CEquipSoul[i].q_equip] = i;
            }
        }


       /// <summary>
       /// Index from part id to a row position in m_CEquipSoul. It is rebuilt by InitEquipForgeInfo
       /// and is only valid while m_CEquipSoul keeps the same order.
       /// </summary>
       private Dictionary<int, int> m_DicForgeMax = new Dictionary<int, int>();
       /// <summary>
       /// 获取熔铸最大品阶
       /// </summary>
       /// <param name="partID"></param>
       /// <returns></returns>
       public int F_GetForgePartMaxRank(int partID)
       {
           // partID must be a key built by InitEquipForgeInfo; otherwise the Dictionary indexer
           // throws KeyNotFoundException rather than returning a default.
           int index = m_DicForgeMax[partID];
           return m_CEquipSoul[index].q_quality;
       }

       /// <summary>
       /// 获取熔铸最大等级
       /// </summary>
       /// <param name="partID"></param>
       /// <returns></returns>
       public int F_GetForgePartMaxLvl(int partID)
       {
           // Reads the same last row for the part as F_GetForgePartMaxRank, but returns its
           // q_level.
           int index = m_DicForgeMax[partID];
           return m_CEquipSoul[index].q_level; 
       }

       /// <summary>
       /// 获取熔铸属性
       /// </summary>
       /// <param name="id">ID</param>
       /// <returns></returns>
       public int F_GetForgeBaseAttrById(int id)
       {
           for (int i = 0; i < m_CEquipSoul.Count; i++)
           {
               if (m_CEquipSoul[i].q_id == id)
               {
                   return m_CEquipSoul[i].q_base_up;
               }
           }
           return -1;
       }


       /// <summary>
       /// Finds the CEquipSoul row matching part, quality and level all at once and returns its
       /// q_quality_lock. It returns -1 when no row has that exact combination.
       /// </summary>
       public int F_GetForgeNextCondition(int rank, int level, int partID)
       {
           for (int i = 0; i < m_CEquipSoul.Count; i++)
           {
               if(m_CEquipSoul[i].q_equip == partID && m_CEquipSoul[i].q_quality == rank && m_CEquipSoul[i].q_level == level)
               {
                   return m_CEquipSoul[i].q_quality_lock;
               }
           }
           return -1;
       }




       /// <summary>
       /// 获取 普通 属性
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public string F_GetForgeHuLingAttrById(int id)
       {
           
           // Scans the normal forge rows by q_id and returns q_base, or null when no row matches.
           // The two methods after it follow the same scan but return q_goal or q_level, and give
           // -1 on a miss.
           for (int i = 0; i < m_CEquipSoulNormal.Count; i++)
           {
               if (m_CEquipSoulNormal[i].q_id == id)
               {
                   return m_CEquipSoulNormal[i].q_base;
               }
           }
           return null;
       }

       /// <summary>
       /// 获取普通 消耗金钱
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public int F_GetForgeHuLingNeedMoneyById(int id)
       {
           for (int i = 0; i < m_CEquipSoulNormal.Count; i++)
           {
               if (m_CEquipSoulNormal[i].q_id == id)
               {
                   return m_CEquipSoulNormal[i].q_goal;
               }
           }
           return -1;
       }

       /// <summary>
       /// 获取普通等级
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public int F_GetForgeHuLingLevelById(int id)
       {
           for (int i = 0; i < m_CEquipSoulNormal.Count; i++)
           {
               if (m_CEquipSoulNormal[i].q_id == id)
               {
                   return m_CEquipSoulNormal[i].q_level;
               }
           }
           return -1;
       }




       /// <summary>
       /// 获取 特殊 属性
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public string F_GetForgeSpecialAttrById(int id)
       {

           // The special-row getters all scan by q_id. The string getters return null on a miss,
           // the q_name and q_color getters return 0, and the others return -1; callers must check
           // the sentinel that fits each method.
           for (int i = 0; i < m_CEquipSoulSpecial.Count; i++)
           {
               if (m_CEquipSoulSpecial[i].q_id == id)
               {
                   return m_CEquipSoulSpecial[i].q_property;
               }
           }
           return null;
       }

       /// <summary>
       /// 获取特殊属性条件二
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public int F_GetForgeSpecialAttrConditionById(int id)
       {
           for (int i = 0; i < m_CEquipSoulSpecial.Count; i++)
           {
               if (m_CEquipSoulSpecial[i].q_id == id)
               {
                   return m_CEquipSoulSpecial[i].q_missiontwo;
               }
           }
           return -1;
       }

       public string F_GetForgeSpecialAttrConditionOneById(int id)
       {
           for (int i = 0; i < m_CEquipSoulSpecial.Count; i++)
           {
               if (m_CEquipSoulSpecial[i].q_id == id)
               {
                   return m_CEquipSoulSpecial[i].q_missionone;
               }
           }
           return null;
       }

       /// <summary>
       /// 获取属性名称
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public int F_GetForgeSpecialAttrNameById(int id)
       {
           for (int i = 0; i < m_CEquipSoulSpecial.Count; i++)
           {
               if (m_CEquipSoulSpecial[i].q_id == id)
               {
                   return m_CEquipSoulSpecial[i].q_name;
               }
           }
           return 0;
       }

       /// <summary>
       /// 获取属性颜色
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public int F_GetForgeSpecialAttrColorById(int id)
       {
           for (int i = 0; i < m_CEquipSoulSpecial.Count; i++)
           {
               if (m_CEquipSoulSpecial[i].q_id == id)
               {
                   return m_CEquipSoulSpecial[i].q_color;
               }
           }
           return 0;
       }


       /// <summary>
       /// 获取 装备对应位置ID
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public int F_GetForgePositionID(int id)
       {
           for (int i = 0; i < m_CEquipSoulSpecial.Count; i++)
           {
               if (m_CEquipSoulSpecial[i].q_id == id)
               {
                   return m_CEquipSoulSpecial[i].q_equip;
               }
           }
           return -1;
       }








        /// <summary>
        /// 精炼锁定费用
        /// </summary>
        public CRefineLockCost F_GetRefineLockCost(int iLockNum)
       {
           // Returns the first row whose q_num equals iLockNum exactly, with no range match; a
           // count that has no row gives null.
           for (int i = 0; i < m_CRefineLockCost.Count; i++)
           {
                if (m_CRefineLockCost[i].q_num == iLockNum)
                {
                    return m_CRefineLockCost[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取物品属性
        /// </summary>
        public CRefineAttribute F_GetRefineAttribute(int iType, int iValue)
        {
            for (int i = 0; i < m_CRefineAttribute.Count; i++)
            {
                // Both bounds are inclusive. Example: a row with q_type 1, q_value_min 1 and
                // q_value_max 10 matches iValue 1 and 10 but not 11. When ranges overlap, the
                // earlier row wins.
                if (m_CRefineAttribute[i].q_type == iType && iValue >= m_CRefineAttribute[i].q_value_min && iValue <= m_CRefineAttribute[i].q_value_max)
                {
                    return m_CRefineAttribute[i];
                }
            }
            return null;
        }

        //删除没有用数据
        public override void F_UnLoadNoUseConfigInfo()
        {
           
            // After this, GetItemConfig, GetItemStrengthConfig, the activation, suit and purify
            // getters return null, and GetItemByEffect returns null because the cache is empty.
            // The shield and eragon lists, m_DicSecurity, m_WingQualityInfos and the forge tables
            // keep their data.
            if (null != m_CacheItemInfo)
                m_CacheItemInfo.Clear();
            if (null != m_CacheItemStrengthInfo)
                m_CacheItemStrengthInfo.Clear();
            if (null != m_CRefinePosition)
                m_CRefinePosition.Clear();
            if (null != m_CRefineAttribute)
                m_CRefineAttribute.Clear();
            if (null != m_CRefineLockCost)
                m_CRefineLockCost.Clear();
            if (null != m_CRefineAttr)
                m_CRefineAttr.Clear();
            if (null != m_CAttrActive)
                m_CAttrActive.Clear();
            if (null != m_activationAttrDic)
                m_activationAttrDic.Clear();
            if (null != m_SuitNewInfos)
                m_SuitNewInfos.Clear();
            if (null != m_SuitEffs)
                m_SuitEffs.Clear();
            if (null != m_EquipPurifyInfos)
                m_EquipPurifyInfos.Clear();
        }

        /// <summary>
        /// 获取物品配置表
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public CItem GetItemConfig(int modelId, int pIndex = 0)
        {
            // A direct hit returns at once. Only a miss falls through to the common-id substitute.
            if (m_CacheItemInfo.ContainsKey(modelId))
            {
                return m_CacheItemInfo[modelId];
            }

            // On a miss, pIndex picks a fallback id from UtilItem.CommonItemIds. Example: with
            // modelId missing and pIndex 0, the item for CommonItemIds[0] is returned. If pIndex
            // is past the end of that list, or the fallback id is not cached either, the result is
            // null.
            if (pIndex < UtilItem.CommonItemIds.Count)
            {
                modelId = UtilItem.CommonItemIds[pIndex];
                if (m_CacheItemInfo.ContainsKey(modelId))
                {
                    return m_CacheItemInfo[modelId];
                }
            }

            return null;
        }

        public CItem GetItemConfigInfo(int modelId)
        {
            if (m_CacheItemInfo.ContainsKey(modelId))
            {
                return m_CacheItemInfo[modelId];
            }
            return null;
        }

        public List<CItem> GetItemByEffect(int effectId)
        {
            // A missing or empty cache gives null, while a loaded cache with no match gives an
            // empty list, so callers must handle both.
            if (null == m_CacheItemInfo || m_CacheItemInfo.Count == 0)
            {
                return null;
            }
            // q_effict_type is stored as a string, so the id is compared as text. Example:
            // effectId 12 matches only "12", not "012".
            string name = effectId.ToString();
            List<CItem> cfgList = new List<CItem>();
            Dictionary<int, CItem>.ValueCollection values = m_CacheItemInfo.Values;
            foreach (CItem info in values)
            {
                if (info.q_effict_type == name)
                {
                    cfgList.Add(info);
                }
            }
            return cfgList;
        }

        /// <summary>
        /// 获取背包格子配置表
        /// </summary>
        /// <param name="cfgId">参数：cfgId</param>
        /// <returns></returns>
        public CBackpackGrid GetPackGridConfig(string cfgId)
        {
            CBackpackGrid info = null;
            // Foreach is queried on every call and nothing is cached. info is assigned only on a
            // matching row and stays null when none matches; returning true marks the match for
            // Foreach.
            CfgManager.GetInstance().Foreach<CBackpackGrid>(CBackpackGrid.TableName, delegate(Bean obj)
            {
                CBackpackGrid row = (CBackpackGrid)obj;
                if (row.q_backpack_q_grid == cfgId)
                {
                    info = row;
                    return true;
                }
                return false;
            });
            return info;
        }

        /// <summary>
        /// 获取强化等级配置
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public CItemStrength GetItemStrengthConfig(string modelId)
        {
            if (m_CacheItemStrengthInfo.ContainsKey(modelId))
            {
                return m_CacheItemStrengthInfo[modelId];
            }
            return null;
        }

        /// <summary>
        /// 获取物品加成配置
        /// </summary>
        /// <param name="cfgId"></param>
        /// <returns></returns>
        public CItemAddAttribute GetItemAddConfig(string cfgId)
        {
            CItemAddAttribute info = null;
            CfgManager.GetInstance().Foreach<CItemAddAttribute>(CItemAddAttribute.TableName, delegate(Bean obj)
            {
                CItemAddAttribute row = (CItemAddAttribute)obj;
                // Same lookup pattern as GetPackGridConfig, matching q_id against the string
                // cfgId.
                if (row.q_id == cfgId)
                {
                    info = row;
                    return true;
                }
                return false;
            });
            return info;
        }

        /// <summary>
        /// 根据强化等级获取激活属性下阶
        /// </summary>
        /// <param name="stringLv"></param>
        /// <returns></returns>
        public CActivationAttribute F_GetActivationStarFloor(int stringLv)
        {
            CActivationAttribute info = null;
            // Keeps the last type-4 row in enumeration order whose q_param is at or below the
            // level. With rows stored in ascending q_param this is the highest tier reached.
            // Example: thresholds 10, 20 and 30 with level 25 give the 20 row; level 5 gives null.
            foreach (CActivationAttribute temInfo in this.m_activationAttrDic.Values)
            {
                if (temInfo.q_type == 4 && stringLv >= temInfo.q_param)
                {
                    info = temInfo;
                }
            }
            return info;
        }

        /// <summary>
        /// 根据强化等级获取激活属性上阶
        /// </summary>
        /// <param name="stringLv"></param>
        /// <returns></returns>
        public CActivationAttribute F_GetActivationStarUp(int stringLv)
        {
            // Returns the first type-4 row whose q_param is above the level. Example: thresholds
            // 10, 20 and 30 with level 25 give the 30 row; level 30 or more gives null. The type-2
            // and type-3 pairs below use the same floor and upper logic.
            foreach (CActivationAttribute info in this.m_activationAttrDic.Values)
            {
                if (info.q_type == 4 && stringLv < info.q_param)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据强化等级获取强化激活属性配置
        /// </summary>
        /// <param name="strongLv"></param>
        /// <returns></returns>
        public CActivationAttribute GetActivationAtrFloorConfig(int strongLv)
        {
            CActivationAttribute info = null;
            foreach (CActivationAttribute temInfo in this.m_activationAttrDic.Values)
            {
                if (temInfo.q_type == 2 && strongLv >= temInfo.q_param)
                {
                    info = temInfo;
                }
            }
            return info;
        }

        public CActivationAttribute GetActivationAtrUpperConfig(int strongLv)
        {
            foreach (CActivationAttribute info in this.m_activationAttrDic.Values)
            {
                if (info.q_type == 2 && strongLv < info.q_param)
                {
                    return info;
                }
            }
            return null;
        }

        public CActivationAttribute GetGemActivationAtrFloorConfig(int gemLv)
        {
            CActivationAttribute info = null;
            foreach (CActivationAttribute temInfo in this.m_activationAttrDic.Values)
            {
                if (temInfo.q_type == 3 && gemLv >= temInfo.q_param)
                {
                    info = temInfo;
                }
            }
            return info;
        }

        public CActivationAttribute GetGemActivationAtrUpperConfig(int gemLv)
        {
            foreach (CActivationAttribute info in this.m_activationAttrDic.Values)
            {
                if (info.q_type == 3 && gemLv < info.q_param)
                {
                    return info;
                }
            }
            return null;
        }

        public List<string> F_GetAllItemResPath()
        {
            List<string> pathList = new List<string>();
            foreach (int id in m_CacheItemInfo.Keys)
            {
                // Skips empty paths and paths already collected, so each resource path appears
                // once, in the order its first item is met. Contains makes this quadratic in the
                // number of distinct paths.
                if (!string.IsNullOrEmpty(m_CacheItemInfo[id].q_equip_resource) && !pathList.Contains(m_CacheItemInfo[id].q_equip_resource))
                {
                    pathList.Add(m_CacheItemInfo[id].q_equip_resource);
                }
            }
            return pathList;
        }
        // 双翼scoreWingQuality
        private Dictionary<int, int> m_WingQualityInfos;
        public int F_GetWingQuality(int fightPower)
        {
            // The table is parsed once and then reused. If global config 514 is missing or empty,
            // it stays empty and every call returns 0.
            if (m_WingQualityInfos == null)
            {
                m_WingQualityInfos = new Dictionary<int, int>();
                CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(514);
                if (global != null && !string.IsNullOrEmpty(global.q_string_value))
                {
                    // Expects "key_value" pairs separated by ';'. The value is divided by 100
                    // using integer division. Example: "1_500;2_1000" gives {1:5, 2:10}. Pairs
                    // without '_' are skipped, and non-numeric parts make int.Parse throw.
                    string[] globalArray = global.q_string_value.Split(';');
                    for (int i = 0; i < globalArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(globalArray[i]))
                        {
                            string[] itemArray = globalArray[i].Split('_');
                            if (itemArray.Length > 1)
                            {
                                m_WingQualityInfos[int.Parse(itemArray[0])] = int.Parse(itemArray[1]) / 100;
                            }
                        }
                    }
                }
            }

            int quailty = 0;
            int maxValue = 0;
            bool isFind = false;
            if (m_WingQualityInfos != null)
            {
                // Returns the first key, in enumeration order, whose stored value is at or above
                // fightPower. If none qualifies, it returns the largest key seen. Example with
                // {1:5, 2:10}: fightPower 7 gives 2, and fightPower 20 gives 2 through maxValue.
                foreach (int idx in m_WingQualityInfos.Keys)
                {
                    if (idx > maxValue)
                    {
                        maxValue = idx;
                    }
                    if (fightPower <= m_WingQualityInfos[idx])
                    {
                        quailty = idx;
                        isFind = true;
                        break;
                    }
                }
            }

            if (isFind == false)
            {
                quailty = maxValue;
            }

            return quailty;
        }

        //双翼精炼
        public CWingRefine F_GetWingRefineInfo(int modelId, int fightPower)
        {
            CWingRefine info = null;
            // Returns true on the row whose q_wing equals modelId and whose q_attack_max is at or
            // above fightPower.
            CfgManager.GetInstance().Foreach<CWingRefine>(CWingRefine.TableName, delegate(Bean obj)
            {
                info = (CWingRefine)obj;
                if (info.q_wing == modelId && info.q_attack_max >= fightPower)
                {
                    return true;
                }
                return false;
            });
            return info;
        }
        /// <summary>
        /// 分割q_value字段
        /// </summary>
        /// <param name="pIndex">下标，0,1,2</param>
        /// <param name="pStr">q_value值</param>
        /// <returns></returns>
        public long F_SplitQValue(int pIndex, String pStr)
        {
            // Splits on '_' and parses the chosen part. Example: "100_200_300" with pIndex 1 gives
            // 200, and pIndex 3 gives 0. A part that is not a number makes long.Parse throw.
            string[] arr = pStr.Split('_');
            if (pIndex < arr.Length)
            {
                return long.Parse(arr[pIndex]);
            }
            else
            {
                return 0;
            }
        }

        public bool F_IsVipExperience(int pId)
        {
            // 700090经验药水
            return pId == 700090;
        }

        public CSuitNew F_GetSuitNewInfo(int suitId)
        {
            // On a miss it logs an error with the suit id before returning null, unlike the other
            // getters, which return null silently.
            if (m_SuitNewInfos.ContainsKey(suitId))
            {
                return m_SuitNewInfos[suitId];
            }
            Debuger.LogError("未找到套装配置信息：" + suitId);
            return null;
        }

        public Dictionary<int, CSuitNew> F_GetSuitNewList()
        {
            return this.m_SuitNewInfos;
        }

        public CSuitEffect F_GetSuitEffInfo(int suitId, int num)
        {
            // Scans every effect row for the pair (suitId, num), because the dictionary is keyed
            // by row id. num must equal q_num exactly.
            foreach (CSuitEffect suitEff in this.m_SuitEffs.Values)
            {
                if (suitEff.q_suit == suitId && suitEff.q_num == num)
                {
                    return suitEff;
                }
            }
            return null;
        }

        public CSuitEffect F_GetSuitEffInfoById(int id)
        {
            if (m_SuitEffs.ContainsKey(id))
            {
                return m_SuitEffs[id];
            }
            return null;
        }

        // key=part_type_level
        public CEquipPromote F_GetEquipPurifyInfo(int part, int type, int level)
        {
            // Builds the composite key in the table's format. Example: part 2, type 1 and level 5
            // give "2_1_5". Any missing combination returns null.
            string key = string.Format("{0}_{1}_{2}",part,type,level);
            if (m_EquipPurifyInfos.ContainsKey(key))
            {
                return m_EquipPurifyInfos[key];
            }
            else
            {
                return null;
            }
        }

    }
}
