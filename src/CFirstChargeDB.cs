/*
 * Loads the first-charge table into a dictionary keyed by int, hands every row's product ID to
 * PhoneHelper during initialization, and afterwards serves rows by ID until the unload step
 * empties the dictionary.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Tool;

public class CFirstChargeDB : ConfigBase
{
    Dictionary<int, MU.Data.Config.CFirstCharge> m_firstChargeDic = new Dictionary<int, MU.Data.Config.CFirstCharge>();
    public CFirstChargeDB()
    {

    }
    public override void F_InitConfigInfo()
    {
        m_firstChargeDic = ReadTable<int, MU.Data.Config.CFirstCharge>(MU.Data.Config.CFirstCharge.TableName);

        // Product IDs are gathered one per row in table enumeration order, with duplicates kept.
        List<string> proId = new List<string>();
        foreach (MU.Data.Config.CFirstCharge fc in m_firstChargeDic.Values)
        {
            proId.Add(fc.q_product_ID);


        }

        PhoneHelper.GetInstance().F_GetProductDetail(proId);
    }



    public Dictionary<int, MU.Data.Config.CFirstCharge> V_FirstChargeDic
    {
        get
        {
            return m_firstChargeDic;
        }
    }



    public override void F_UnLoadNoUseConfigInfo()
    {
        m_firstChargeDic.Clear();
    }

    public MU.Data.Config.CFirstCharge GetRecConfig(int pId)
    {
        // Returns null for an unknown ID, and for every ID once F_UnLoadNoUseConfigInfo has
        // cleared the table.
        if (m_firstChargeDic.ContainsKey(pId))
        {
            return m_firstChargeDic[pId];
        }
        return null;
    }
}
