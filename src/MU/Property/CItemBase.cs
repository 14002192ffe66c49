/*
 * Base for inventory items: stores model id, count and maximum count, and lazily fetches the item
 * config that the type, equip check, icon path and quality read from. F_IsMine decides ownership
 * by comparing V_ID against the bag, the store and the battle user's equipped items. Subclasses
 * fill fields through UpdateAllAttrs, and F_GetBaseScore returns 0 here.
 */
using System;
using System.Collections.Generic;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.Property
{
    [Serializable]
    public class CItemBase : IProperty
    {
        private int m_ModelID;
        private long m_Num = 1;
        private long m_MaxNum;
        private CItem m_Cfg;
        private string m_IconPath = string.Empty;
         
        public bool V_ShouldLight;

        public CItemBase()
        { 

        }

        public virtual int F_GetBaseScore()
        {
            return 0;
        }

        public int V_ModelID { get { return m_ModelID; } set { m_ModelID = value; } }
        public long V_Num { get { return m_Num; } set { m_Num = value; } }
        public long V_MaxNum { get { return m_MaxNum; } set { m_MaxNum = value; } }

        public CItem V_Cfg
        {
            get
            {
                // A cached config whose q_id is 0 is treated as missing, so the lookup is retried
                // on each read.
                if (m_Cfg == null || m_Cfg.q_id == 0)
                {
                    m_Cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_ModelID, 0);
                }
                if (m_Cfg == null)
                {
                    // When the lookup fails, a placeholder named with the missing model id is
                    // returned instead of null, so callers never see a null config.
                    m_Cfg = new CItem();
                    m_Cfg.q_name = "no find:" + m_ModelID;
                }
                return m_Cfg;
            }
            set
            {
                m_Cfg = value;
            }
        }

        /// <summary>
        /// 物品类型
        /// </summary>
        public EM_ItemType V_ItemType
        {
            get
            {
                return (EM_ItemType)V_Cfg.q_type;
            }
            // The setter does nothing; the type always comes from the config.
            set
            {

            }
        }

        /// <summary>
        /// 是否装备
        /// </summary>
        public bool V_IsEquip
        {
            get
            {
                // Wings count as equipment as well as Equip-type items.
                if (V_ItemType == EM_ItemType.Equip || V_ItemType == EM_ItemType.Wing)
                {
                    return true;
                }
                return false;
            }
        }

        public string F_GetIconPath()
        {
            string str = V_Cfg.q_item_icon;
            // The path is rebuilt on every call; m_IconPath only keeps the latest result.
            m_IconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, str);
            return m_IconPath;
        }

        public bool F_IsMine()
        {
            bool retBool = false;
            // The checks run in order and stop at the first match: bag, then store, then equipped
            // items.
            if (checkInDic(BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo())
                || checkInDic(BagMgr.GetInstance().V_StoreModel.V_StoreItems)
                || MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(V_ID) != null)
            {
                retBool = true;
            }
            return retBool;
        }

        bool checkInDic(Dictionary<int,CItemBase> pItemDic)
        {
            CItemBase localCItemBase;
            // Matches on each item's V_ID by linear scan rather than on the dictionary key.
            foreach(Property.CItemBase it in pItemDic.Values)
            {
                localCItemBase = it;
                if (localCItemBase.V_ID == V_ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 品质.颜色  （可以不在这里弄）
        /// </summary>
        public int V_Quality { get { return UtilItem.F_GetEquipQualityLv(this); } }

        public virtual void UpdateAllAttrs(object pObj)
        {

        }
    }
}
