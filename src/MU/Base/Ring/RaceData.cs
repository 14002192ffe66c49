/*
 * Keeps every ring of one race in a dictionary keyed by config id and answers position-based
 * lookups over it. F_Init fills the dictionary once from the race's config list, and F_ChangeRing
 * inserts entries or updates their obtained flag. After each insert it rebuilds the dictionary in
 * ascending q_order, and the neighbour, page and index lookups depend on the dictionary yielding
 * entries in that re-added order. F_Clear empties the dictionary and resets the init flag so
 * F_Init loads again.
 */
using System.Collections.Generic;
using MU.Define;
using MU.Data.Config;
using MU.Common;
using MU.Data.Net;
using MU.Manager;

namespace MU.Base.Ring
{
    public class RaceData
    {
        public bool v_bInit;
        public EM_RingRaceType v_RaceType;                      // 戒灵系
        public Dictionary<int, RingData> v_RingList = new Dictionary<int, RingData>();    // 戒灵系中的所有戒灵列表

        public void F_Init()
        {
            // The flag makes repeated calls do nothing until F_Clear resets it.
            if (!v_bInit)
            {
                List<CRing> vRingConfigList = DBMgr.GetInstance().V_RingConfigDB.F_GetRaceRing((int)v_RaceType);
                for (int i = 0; i < vRingConfigList.Count; ++i)
                {
                    RingData vRingData = F_GetRingData((EM_RingType)vRingConfigList[i].q_id);
                    // Only rings not yet present are added, and they start as not obtained, so
                    // existing obtained states are kept.
                    if (vRingData == null)
                    {
                        F_ChangeRing(vRingConfigList[i], false);
                    }
                }
                v_bInit = true;
            }
        }

        /// <summary>
        /// Counts only rings whose obtained flag is set, unlike F_RingTotalNum, which counts every
        /// entry.
        /// </summary>
        public int F_RingGetNum()
        {
            int iCount = 0;
            foreach(RingData key in v_RingList.Values)
            {
                if (key.v_bGet)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        public int F_RingTotalNum()
        {
            return v_RingList.Count;
        }

        // 获取戒灵数据
        public RingData F_GetRingData(EM_RingType eType)
        {
            foreach (RingData value in v_RingList.Values)
            {
                if (value.v_RingType == eType)
                {
					return value;
                }
            }
            return null;
        }

        /// <summary>
        ///获取右边戒灵
        /// </summary>
        public List<EM_RingType> F_GetRingDataNextList(int iIndex,int iNextNum)
        {
            // Collects positions iIndex through iIndex + iNextNum inclusive, so iIndex 2 and
            // iNextNum 3 give the types at positions 2, 3, 4 and 5.
            List<EM_RingType> nextRingDatas = new List<EM_RingType>();
            int iTemp = 0;
            foreach (RingData value in v_RingList.Values)
            {
                if (iTemp >= iIndex)
                {
                    if (iTemp > iIndex + iNextNum)
                    {
                        break;
                    }
                    nextRingDatas.Add(value.v_RingType);
                }
                iTemp++;
            }
            return nextRingDatas;
        }

        // 获取临近的一个Ring
        public RingData F_GetRingDataNext(EM_RingType eType)
        {
            // Returns the entry right after eType, or null when eType is last or absent.
            bool bCheck = false;
            RingData nextRingData = null;
            foreach (RingData value in v_RingList.Values)
            {
                if (!bCheck)
                {
                    if (value.v_RingType == eType)
                    {
                        bCheck = true;
                    }
                }
                else
                {
                    nextRingData = value;
                    break;
                }
            }
            return nextRingData;
        }
 
        // 获取左边的戒灵数据
        public RingData F_GetRingDataForm(EM_RingType eType)
        {
            // When eType is first this stays null; when eType is absent the loop never breaks and
            // the last entry is returned.
            RingData preRingData = null;
            foreach (RingData value in v_RingList.Values)
            {
                if (value.v_RingType == eType)
                {
					break;
                }
                preRingData = value;
            }
            return preRingData;
        }

        /// <summary>
        /// 跳转过去
        /// </summary>
        /// <param name="eType"></param>
        /// <param name="iPageNum"></param>
        /// <returns></returns>
        public RingData F_GetRingDataNextPage(EM_RingType eType , int iPageNum)
        {
            // Counts entries after eType and keeps the iPageNum-th one. For A,B,C,D,E with eType
            // B, iPageNum 2 gives D, and iPageNum 5 falls back to the last entry, E. The result is
            // null when eType is last or absent.
            bool bCheck = false;
            RingData nextRingData = null;
            RingData lastRingData = null;
            int iIndex = 0;
            foreach (RingData value in v_RingList.Values)
            {
                if (!bCheck)
                {
                    if (value.v_RingType == eType)
                    {
                        bCheck = true;
                    }
                }
                else
                {
                    iIndex++;
                    if (iIndex == iPageNum)
                    {
                        nextRingData = value;
                    }
                    lastRingData = value;
                }
            }
            if (nextRingData != null)
            {
                return nextRingData;
            }
            return lastRingData;
        }

        /// <summary>
        /// 跳转过去
        /// </summary>
        /// <param name="eType"></param>
        /// <param name="iPageNum"></param>
        /// <returns></returns>
        public RingData F_GetRingDataFormPage(EM_RingType eType, int iPageNum)
        {
            // Gathers entries before eType and returns the iPageNum-th one counting back. For
            // A,B,C,D,E with eType D, iPageNum 2 gives B, and iPageNum 5 falls back to the first
            // entry, A.
            List<RingData> lastRingDatas = new List<RingData>();
            foreach (RingData value in v_RingList.Values)
            {
                if (value.v_RingType == eType)
                {
                    break;
                }
                lastRingDatas.Add(value);
            }
            if (lastRingDatas.Count >= iPageNum)
            {
                return lastRingDatas[lastRingDatas.Count - iPageNum];
            }
            if (lastRingDatas.Count > 0)
            {
                return lastRingDatas[0];
            }
            return null;
        }

        // 获取一个戒灵数据
        public RingData F_GetFirstRing()
        {
            foreach (RingData value in v_RingList.Values)
            {
                // Returns the first non-null entry in dictionary order, which after sorting is the
                // lowest q_order.
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }

        // 获取一个戒灵数据
        public RingData F_GetIndexRing(int iIndex)
        {
            // Zero-based position in dictionary order; an index past the end returns null.
            int iCheck = 0;
            foreach (RingData value in v_RingList.Values)
            {
                if (iCheck == iIndex)
                {
                    return value;
                }
                iCheck++;
            }
            return null;
        }

        /// <summary>
        /// 戒灵激活和不激活的都存 ,常量消失数据是不做更改的
        /// 如果购买了，就要刷新这个戒灵所有相关数值（自己，全局戒灵）
        /// </summary>
        /// <param name="Config"></param>
        /// <param name="bGet"></param>
        public void F_ChangeRing(CRing Config, bool bGet)
        {
            if (v_RingList.ContainsKey(Config.q_id))
            {
                // For an existing ring, a related ring id is resolved from this config. That
                // ring's race data is found by parsing the config's q_race string as an integer,
                // which throws if it is not numeric. The related ring is refreshed before this
                // entry's obtained flag is set.
                int iRingConfigId = MU.Ring.RingMgr.GetInstance().v_model.F_GetRingId(Config);
                CRing vCRing = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(iRingConfigId);
                if (vCRing != null)
                {
                    RaceData vRaceData = MU.Ring.RingMgr.GetInstance().v_model.F_GetRaceData((EM_RingRaceType)int.Parse(vCRing.q_race));
                    if(vRaceData != null)
                    {
                        if (vRaceData.v_RingList.ContainsKey(iRingConfigId))
                        {
                            RingData _vRingData = vRaceData.v_RingList[iRingConfigId];
                            _vRingData.UpdateRingInfo();
                        }
                    }
                }
                v_RingList[Config.q_id].F_SetGet(bGet);
            }
            else
            {
                // A new entry is added first and then the whole dictionary is cleared and refilled
                // in sorted order.
                RingData vTempRingData = new RingData();
                vTempRingData.F_Init(v_RaceType, (EM_RingType)Config.q_id, Config);
                vTempRingData.F_SetGet(bGet);
                v_RingList.Add(vTempRingData.v_RingConfig.q_id, vTempRingData);
                
                List<RingData> vRingDataTemp = new List<RingData>();
                foreach (RingData value in v_RingList.Values)
                {
                    vRingDataTemp.Add(value);
                }

                v_RingList.Clear();

                #region 排序 按照 q_order
                for (var i = 0; i < vRingDataTemp.Count - 1;i++ )
                {
                    for (var j = 0; j < vRingDataTemp.Count - 1 - i;j++ )
                    {
                        // Swaps happen only on strictly greater q_order, so rings with equal
                        // q_order keep their previous relative order.
                        if(vRingDataTemp[j].v_RingConfig.q_order > vRingDataTemp[j + 1].v_RingConfig.q_order)
                        {
                            RingData vRingData = vRingDataTemp[j];
                            vRingDataTemp[j] = vRingDataTemp[j + 1];
                            vRingDataTemp[j + 1] = vRingData;
                        }
                    }
                }
                #endregion

                for (var i = 0; i < vRingDataTemp.Count; i++ )
                {
                    v_RingList.Add(vRingDataTemp[i].v_RingConfig.q_id , vRingDataTemp[i]);
                }
            }
        }

        // 设置戒灵激活
        public void F_SetRingRunState(int iType, int iRunState, bool bStateOpen)
        {
            // Ids not in this race are ignored.
            if (v_RingList.ContainsKey(iType))
            {
                v_RingList[iType].F_SetRunState(iRunState, bStateOpen);
            }
        }

        // 更新技能等级
        public void F_UpdateRingSkillLevel(int iSkillModelId)
        {
            foreach (RingData value in v_RingList.Values)
            {
                // Each ring receives the skill model id for both its normal and its dragon skill
                // update.
                value.F_UpdateRingSkillLevel(iSkillModelId);
                value.F_UpdateDragonRingSkillLevel(iSkillModelId);
            }
        }

        // 要能够升级的技能
        public int F_LevelUpRingId()
        {
            // Returns the type of the first ring in q_order that has an upgradable skill, or 0 if
            // none has one.
            foreach (RingData value in v_RingList.Values)
            {
                if (value.F_HasLevelUpSkill())
                {
                    return (int)value.v_RingType;
                }
            }
            return 0;
        }

        public void F_Clear()
        {
            v_RingList.Clear();
            v_bInit = false;
        }
    }
}
