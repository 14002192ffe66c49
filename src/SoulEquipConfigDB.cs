/*
 * Reads every CSoulEquip row once through CfgManager's Foreach and stores it two ways: a flat list
 * in read order, and lists grouped by q_equip_steplv. Getters hand out these stored lists directly
 * rather than copies. Unload clears only the grouping, so step-level lookups stop finding rows
 * while the flat list and its count remain.
 */
using System.Collections.Generic;
using MU.Base.DB;

/// <summary>
/// 铸魂器的配置表
/// </summary>
public class SoulEquipConfigDB : ConfigBase
{
    /// <summary>
    /// Each step level maps to every row sharing that q_equip_steplv, in read order.
    /// </summary>
    Dictionary<int, List<MU.Data.Config.CSoulEquip>> m_SoulEquipDict = new Dictionary<int, List<MU.Data.Config.CSoulEquip>>();
    /// <summary>
    /// Not cleared by F_UnLoadNoUseConfigInfo, so it keeps its rows after unload.
    /// </summary>
    List<MU.Data.Config.CSoulEquip> soulEquipList = new List<MU.Data.Config.CSoulEquip>();


    #region // use
    // 初始化配置表
    public SoulEquipConfigDB()
    {
        
    }

    public override void F_InitConfigInfo()
    {
       InitShopInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_SoulEquipDict.Clear();
    }



    #endregion

    /// <summary>
    /// 初始化，读取表格横条数据
    /// </summary>
    void InitShopInfo()
    {
        MU.Data.Config.CSoulEquip kData = null;
        CfgManager.GetInstance().Foreach<MU.Data.Config.CSoulEquip>
            (MU.Data.Config.CSoulEquip.TableName, (obj) =>
        {
            // Rows are cast through object to CSoulEquip, and null rows are skipped entirely.
            kData = (MU.Data.Config.CSoulEquip)(object)obj;
            if (kData != null)
            {
                soulEquipList.Add(kData);
                // The first row for a level creates its list. For example, rows with levels 1, 1
                // and 2 give {1: [a, b], 2: [c]}.
                if (!m_SoulEquipDict.ContainsKey(kData.q_equip_steplv))
                {
                    List<MU.Data.Config.CSoulEquip> kList = new List<MU.Data.Config.CSoulEquip>();
                    kList.Add(kData);

                    m_SoulEquipDict.Add(kData.q_equip_steplv, kList);
                }
                else
                {
                    m_SoulEquipDict[kData.q_equip_steplv].Add(kData);
                }
            }
            return false;
        });
    }

    /// <summary>
    /// 获取铸魂器的信息
    /// </summary>
    /// <param name="pStepLv"></param>
    /// <returns></returns>
    public List<MU.Data.Config.CSoulEquip> F_GetSoulEquipByStepLv(int pStepLv)
    {
        if (m_SoulEquipDict.ContainsKey(pStepLv))
        {
            // Returns the cached list itself, so a caller that changes it changes the stored data.
            return m_SoulEquipDict[pStepLv];
        }
        // An unknown level gives null, not an empty list.
        return null;
    }
    /// <summary>
    /// 获取所有的铸魂器的信息
    /// </summary>
    /// <returns></returns>
    public List<MU.Data.Config.CSoulEquip> F_GetSoulEquip()
    {
        return soulEquipList;
    }

    public int F_GetMaxSoulEquipLv()
    {
        // This is the number of rows, not the highest q_equip_steplv. For example, rows at levels
        // 1, 1 and 2 give 3.
        return soulEquipList.Count;
    }
}
