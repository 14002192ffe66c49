/*
 * Extends the base item with bag-slot data, binding, expiry, base score and consumption progress.
 * The ItemInfo constructor copies every server field through UpdateAllAttrs. The model-id and
 * config constructors set only that one value and leave the rest at defaults.
 */
using MU.Data.Config;
using MU.Data.Net;
using UnityEngine;

namespace MU.Property
{
    public class CPackItem : CItemBase
    {
        public int V_IsBind;
        public int V_GridId;
        public int V_LostTime;//失效时间
        public int V_BaseScore;
        /// <summary>
        /// 当前消耗
        /// </summary>
        public int V_Consumption;
        /// <summary>
        /// 最大消耗
        /// </summary>
        public int V_ConsumptionRequired;
        /// <summary>
        /// 消耗结束时间
        /// </summary>
        public int V_ConsumptionEndTime;

        public CPackItem(ItemInfo pItemInfo)
        {
            UpdateAllAttrs(pItemInfo);
        }

        public CPackItem(int pModelId)
        {
            V_ModelID = pModelId;
        }

        public CPackItem(CItem m_Cfg)
        {
            V_Cfg = m_Cfg;
        }

        public override int F_GetBaseScore()
        {
            // Returns the server's attributeCount, which UpdateAllAttrs copied into V_BaseScore.
            return V_BaseScore;
        }

        public override void UpdateAllAttrs(object pObj)
        {
            if (pObj is ItemInfo)
            {
                ItemInfo pInfo = pObj as ItemInfo;
                V_ID = pInfo.itemId;
                V_ModelID = pInfo.itemModelId;
                V_Num = pInfo.num;
                V_GridId = pInfo.gridId;
                V_IsBind = pInfo.isBind;
                V_LostTime = pInfo.lostTime;
                V_BaseScore = pInfo.attributeCount;
                V_Consumption = pInfo.consumption;
                V_ConsumptionRequired = pInfo.consumptionRequired;
                V_ConsumptionEndTime = pInfo.consumptionEndTime;
            }
            else
            {
                // Any argument other than an ItemInfo, including null, is only logged and leaves
                // all fields unchanged.
                Debuger.LogError("This have not Suitable Info");
            }
        }
    }
}
