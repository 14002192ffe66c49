/*
 * Decides whether an item may be sold automatically for the player's current level. Init parses
 * each autosell row into an AutoSellConfig keyed by q_id, which works as a minimum level.
 * F_IsItemCanAutoSell picks the row with the highest key not above the player's level. It then
 * checks the ignore lists. Equipment is judged by quality and by checkItemBetter against the piece
 * worn in the same slot, and other items by the item id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU.Base.DB;
using MU.Common;
using MU.Property;
using MU.Define;
using MU.Scence.Battle;
using MU.Data.Config;

public class CAutoSellConfigDB : ConfigBase
{
    /// <summary>
    /// SortedList keeps keys ascending, which the reverse scan in GetAutoSellInfoByLevel relies on.
    /// </summary>
    private SortedList<int, AutoSellConfig> m_DicConfig = new SortedList<int, AutoSellConfig>();

    public CAutoSellConfigDB() { }

    public override void F_InitConfigInfo()
    {
        var configlist = CfgManager.GetInstance().getAllCfgItems<CAutosell>("q_autosell");

        foreach (var i in configlist)
        {
            // Add throws on a duplicate q_id, and init does not clear the list first, so init
            // needs an unload before it runs again.
            m_DicConfig.Add(i.q_id, ParseAutoSell(i));
        }
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_DicConfig.Clear();
    }

    public bool F_IsItemCanAutoSell(CItemBase pItemInfo)
    {
        // When the level is below the lowest key, no config is found and nothing is sold.
        AutoSellConfig autoSellCfg = GetAutoSellInfoByLevel((int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL));

        if (autoSellCfg != null)
        {
            // An explicitly ignored model id is never sold, whether it is equipment or not.
            if (autoSellCfg.V_IgnoreItemId.Contains(pItemInfo.V_ModelID))
            {
                return false;
            }

            //装备
            if (pItemInfo.V_IsEquip)
            {
                if (autoSellCfg.V_IgnoreEquipPart.Contains(pItemInfo.V_Cfg.q_kind))
                {
                    return false;
                }

                //品质
                if (pItemInfo.V_Quality <= autoSellCfg.V_EquipQuality)
                {
                    //评分比较好
                    if(!checkItemBetter(pItemInfo))
                        return true;
                    else
                        return false;
                }

                return false;
            }
            //道具
            else
            {
                //对应Itemid
                if (autoSellCfg.V_ItemModelId.Contains(pItemInfo.V_ModelID))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true only when the item can be worn and the slot is empty or the item's base score
    /// beats the worn piece; an item that cannot be worn returns false, so it counts as sellable.
    /// </summary>
    bool checkItemBetter(CItemBase pItemInfo) {
        if(!UtilItem.CanWearNotTip(pItemInfo, true))
        {
            return false;
        }

        EM_EquWearType type = (EM_EquWearType)pItemInfo.V_Cfg.q_kind;

        CEquipItem equip = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(type);


        if (equip != null)
        {
            if(equip.V_LostTime > 0)
            {
                float life = equip.V_LostTime - BattleMgr.V_ServerTime;
                if(life > 0f && pItemInfo.F_GetBaseScore() <= equip.V_BaseScore)
                {
                    return false;
                }
            }
            // An equal score counts as not better, so the item stays sellable.
            if (pItemInfo.F_GetBaseScore() <= equip.V_BaseScore)
            {
                return false;
            }
        }
        return true;
    }

    private AutoSellConfig GetAutoSellInfoByLevel(int Level)
    {
        // Enumerable.Reverse walks keys from highest to lowest; with keys 1, 30 and 60 and level
        // 45, key 60 is skipped and the row for 30 is returned.
        foreach (KeyValuePair<int, AutoSellConfig> i in m_DicConfig.Reverse())
        {
            if (i.Key <= Level)
            {
                return i.Value;
            }
        }
        return null;
    }

    private AutoSellConfig ParseAutoSell(CAutosell pConfig)
    {
        AutoSellConfig cfg = new AutoSellConfig();

        // Each list is a ';' separated string of integers; an empty field, for example one left by
        // a trailing ';', makes int.Parse throw.
        if (!string.IsNullOrEmpty(pConfig.q_item))
        {
            string[] itemstrs = pConfig.q_item.Split(';');
            if (itemstrs.Length > 0)
            {
                for (int i = 0; i < itemstrs.Length; i++)
                {
                    cfg.V_ItemModelId.Add(int.Parse(itemstrs[i]));
                }
            }
        }

        cfg.V_EquipQuality = pConfig.q_quality;

        if (!string.IsNullOrEmpty(pConfig.q_nosell))
        {
            string[] nosellstrs = pConfig.q_nosell.Split(';');
            if (nosellstrs.Length > 0)
            {
                for (int i = 0; i < nosellstrs.Length; i++)
                {
                    cfg.V_IgnoreItemId.Add(int.Parse(nosellstrs[i]));
                }
            }
        }

        if (!string.IsNullOrEmpty(pConfig.q_nosell_kind))
        {
            string[] nosellstrs = pConfig.q_nosell_kind.Split(';');
            if (nosellstrs.Length > 0)
            {
                for (int i = 0; i < nosellstrs.Length; i++)
                {
                    cfg.V_IgnoreEquipPart.Add(int.Parse(nosellstrs[i]));
                }
            }
        }

        return cfg;
    }

    /// <summary>
    /// Parsed form of one autosell row: quality limit, sellable item ids, ignored item ids and
    /// ignored equipment kinds.
    /// </summary>
    private class AutoSellConfig
    {
        public int V_EquipQuality;
        public List<int> V_ItemModelId = new List<int>();
        public List<int> V_IgnoreItemId = new List<int>();
        /// <summary>
        /// Compared against the item's q_kind, the same value used as the wear slot in
        /// checkItemBetter.
        /// </summary>
        public List<int> V_IgnoreEquipPart = new List<int>();
    }
}
