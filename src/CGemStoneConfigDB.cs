/*
 * Holds two gem tables fetched from CfgManager at initialization: gem rows keyed by int ID and
 * inlay rows keyed by a composite string. Lookups return null on a miss, and unloading empties
 * both dictionaries but keeps the dictionary objects.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;

public class CGemStoneConfigDB : ConfigBase
{
    private Dictionary<int, CGem> m_DicGemStone = new Dictionary<int, CGem>();
    /// <summary>
    /// Stays null until F_InitConfigInfo runs, so F_GetGemEquipInfo must not be called before
    /// initialization.
    /// </summary>
    private Dictionary<string, CGemEquip> m_DicGemEquip;
    public CGemStoneConfigDB()
    { 

    }
    public override void F_InitConfigInfo()
    {
        m_DicGemStone = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CGem>(MU.Data.Config.CGem.TableName);
        m_DicGemEquip = CfgManager.GetInstance().getAllCfgItems<string, CGemEquip>(CGemEquip.TableName);
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        if (m_DicGemStone != null)
        {
            m_DicGemStone.Clear();
        }
        if (m_DicGemEquip != null)
        {
            m_DicGemEquip.Clear();
        }
    }

   

    /// <summary>
    /// 宝石信息 -- by Uni_q_id
    /// </summary>
    /// <param name="pId"></param>
    /// <returns></returns>

    public MU.Data.Config.CGem F_GetGemStoneInfoById(int pId)
    {
        if (m_DicGemStone.ContainsKey(pId))
        {
            return m_DicGemStone[pId];
        }
        return null;
    }

    public Dictionary<int, CGem> GetAllGemStone()
    {
        // Returns the live dictionary, so changes made by the caller affect later lookups.
        return m_DicGemStone;
    }
    /// <summary>
    /// 镶嵌表
    /// </summary>
    /// <param name="pLevel">4</param>
    /// <param name="pPart">4</param>
    /// <param name="pUniqueLevel">3</param>
    /// <returns></returns>
    public CGemEquip F_GetGemEquipInfo(int pLevel, int pPart, int pUniqueLevel)
    {

        // The three numbers are joined with underscores, so level 4, part 4 and unique level 3
        // give the key "4_4_3".
        string key = string.Format("{0}_{1}_{2}", pLevel, pPart, pUniqueLevel);
        if (m_DicGemEquip.ContainsKey(key))
        {
            return m_DicGemEquip[key];
        }
        return null;
    }
}
