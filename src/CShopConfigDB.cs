/*
 * Loads the shop configuration table into memory and answers shop queries from it.
 * F_InitConfigInfo must run before any lookup: it fills m_DicShop with every shop row keyed by id,
 * builds an index from sold item id to shop id for personal sell shops, and loads the national
 * shop table. Each query method then filters or looks up these in-memory dictionaries without
 * touching the config manager again. F_UnLoadNoUseConfigInfo empties all three collections, so
 * lookups return null or empty results until initialisation runs again.
 */
using MU.Base.DB;
using MU.Data.Config;
using MU.Tool;
using System.Collections.Generic;
using System;

public class CShopConfigDB : ConfigBase
{
    /// <summary>
    /// Every shop row keyed by q_id; when two rows share an id, the first one read is kept and the
    /// later one is dropped.
    /// </summary>
    public Dictionary<int, CShop> m_DicShop = new Dictionary<int, CShop>();

    public override void F_InitConfigInfo()
    {
        InitShopInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        // All three collections are cleared together so the item index never points at shop ids
        // that are gone from m_DicShop.
        m_DicShop.Clear();
        m_PrivateShop.Clear();
        m_NationalShop.Clear();
    }

    private void InitShopInfo()
    {
        CShop tempInfo = null;
        // The callback casts each row to CShop and returns false for every row.
        CfgManager.GetInstance().Foreach<CShop>(CShop.TableName, delegate(Bean obj)
        {
            tempInfo = (CShop)obj;
            if (tempInfo != null)
            {
                if (!m_DicShop.ContainsKey(tempInfo.q_id))
                {
                    m_DicShop.Add(tempInfo.q_id, tempInfo);
                }

                // Only personal sell shops are indexed by the item they sell; if two such shops
                // sell the same item, the first one read wins.
                if (tempInfo.q_shop_type == (int)EM_CShopType.eCST_Sell_Personal &&
                    m_PrivateShop.ContainsKey(tempInfo.q_sell) == false)
                {
                    m_PrivateShop.Add(tempInfo.q_sell, tempInfo.q_id);
                }
            }
            return false;
        });

        // The national shop dictionary is replaced as a whole by the table from the config manager
        // rather than merged.
        m_NationalShop = CfgManager.GetInstance().getAllCfgItems<int, CNationalshop>(CNationalshop.TableName);
    }

   /// <summary>
   /// Maps a sold item id (q_sell) to a shop id, filled only for eCST_Sell_Personal rows during
   /// InitShopInfo.
   /// </summary>
   private Dictionary<int, int> m_PrivateShop = new Dictionary<int,int>();
    public CShop F_GetShopInfoById(int pShopId)
    {
        if (m_DicShop.ContainsKey(pShopId))
        {
            return m_DicShop[pShopId];
        }
        return null;
    }

    public CShop F_GetPrivateShopInfoByItemId(int pItemId)
    {
        // Two-step lookup, item id to shop id and then shop id to CShop; a miss at either step
        // returns null.
        if (m_PrivateShop.ContainsKey(pItemId) && m_DicShop.ContainsKey(m_PrivateShop[pItemId]))
        {
            return m_DicShop[m_PrivateShop[pItemId]];
        }

        return null;
    }

    /// <summary>
    /// 显示在潘多拉秘匣中的商店
    /// </summary>
    public List<CShop> F_GetChargeShopInfos()
    {
        List<CShop> pRetVal = new List<CShop>();
        int l_ChargeModelId = (int)EM_ShopModel.eCSMD_Charge;
        var enumer = m_DicShop.Keys.GetEnumerator();
        while (enumer.MoveNext())
        {
            var l_Key = enumer.Current;
            CShop l_ShopInfo = m_DicShop[l_Key];
            // A shop qualifies only when its type equals the charge model value and its
            // q_chest_switch is positive; a switch of 0 excludes it.
            if (l_ShopInfo.q_shop_type == l_ChargeModelId && l_ShopInfo.q_chest_switch > 0)
            {
                pRetVal.Add(l_ShopInfo);
            }
        }
        return pRetVal;
    }

    public Dictionary<int, CShop> F_GetNewOpenShopInfos()
    {
        Dictionary<int, CShop> newOpenInfos = new Dictionary<int, CShop>();
        int l_ChargeModelId = (int)EM_ShopModel.eCSMD_NewOpen;
        var enumer = m_DicShop.Keys.GetEnumerator();
        while (enumer.MoveNext())
        {
            var l_Key = enumer.Current;
            CShop l_ShopInfo = m_DicShop[l_Key];
            if (l_ShopInfo.q_shop_type == l_ChargeModelId )
            {
                // The result is keyed by the same shop id as m_DicShop.
                newOpenInfos[l_Key] = l_ShopInfo;
            }
        }
        return newOpenInfos;
    }

    /// <summary>
    /// 固定商品商店对应的子商店Id,页游无该种商店
    /// </summary>
    public Dictionary<int, CShop> F_GetSealShopInfos()
    {
        Dictionary<int, CShop> retInfos = new Dictionary<int, CShop>();
        int reqShopModel = (int)EM_ShopModel.eCSST_Privilege;
        var enumer = m_DicShop.Keys.GetEnumerator();
        while (enumer.MoveNext())
        {
            var l_Key = enumer.Current;
            CShop l_ShopInfo = m_DicShop[l_Key];
            if (l_ShopInfo.q_shop_type == reqShopModel)
            {
                retInfos[l_Key] = l_ShopInfo;
            }
        }
        return retInfos;
    }

    /// <summary>
    /// 秒杀商品商店对应的子商店Id
    /// </summary>
    public List<CShop> F_GetLimitTimeInfos()
    {
        List<CShop> retInfos = new List<CShop>();
        int reqShopModel = (int)EM_ShopModel.eCSST_Limit_Time;
        foreach (var pair in m_DicShop)
        {
            if (pair.Value.q_shop_type == reqShopModel)
            {
                retInfos.Add(pair.Value);
            }
        }
        // Sorts ascending by shop id, e.g. shops with ids 7 and 3 come back as 3 then 7.
        retInfos.Sort((CShop o1, CShop o2) =>
        {
            return o1.q_id - o2.q_id;
        });
        return retInfos;
    }

    //根据商店类型获取商品的数据
    public Dictionary<int, CShop> F_GetShopDataByModelId(int modelId)
    {
        Dictionary<int, CShop> pRetVal = new Dictionary<int, CShop>();
        foreach(var switchShopInfos in m_DicShop)
        {
            // Filters on q_model_id, not on q_shop_type as the other query methods do.
            if (switchShopInfos.Value.q_model_id == modelId)
            {
                pRetVal.Add(switchShopInfos.Key,switchShopInfos.Value);
            }
        }
        return pRetVal;
    }

    Dictionary<int, CNationalshop> m_NationalShop;
    public CNationalshop F_GetNationalShopInfoById(int pNationalShopId)
    {
        if (m_NationalShop.ContainsKey(pNationalShopId))
        {
            return m_NationalShop[pNationalShopId];
        }
        return null;
    }

    public List<CNationalshop> F_GetNationShopRareItemInfo()
    {
        List<CNationalshop> l_retNationalShops = new List<CNationalshop>();
        var enumer = m_NationalShop.GetEnumerator();
        while (enumer.MoveNext())
        {
            // Only national shop entries with a positive q_mark are kept, then sorted ascending by
            // q_mark.
            if (enumer.Current.Value.q_mark > 0)
            {
                l_retNationalShops.Add(enumer.Current.Value);
            }
        }
        enumer.Dispose();
        l_retNationalShops.Sort(delegate(CNationalshop c1, CNationalshop c2)
        {
            if (c1.q_mark.CompareTo(c2.q_mark) != 0)
                return c1.q_mark.CompareTo(c2.q_mark);
            else
                return 1;
        });
        return l_retNationalShops;
    }
}
