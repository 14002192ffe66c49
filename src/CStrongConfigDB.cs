/*
 * Holds two config tables in memory: CBianqiang rows keyed by int, and CBianqiangCapacity rows
 * keyed by level. Both are filled from CfgManager when F_InitConfigInfo runs. The CBianqiang
 * lookups scan every row and filter on q_tab: tab 1 rows feed the getStrong family and tab 2 rows
 * feed getResource. The capacity lookup reads the player's current level from BattleMgr, so its
 * answer depends on the user model loaded at call time.
 */
using System.Collections.Generic;
using MU.Scence.Battle;

public class CStrongConfigDB : MU.Base.DB.ConfigBase
{
    private Dictionary<int, MU.Data.Config.CBianqiang> m_dicBianqiang = new Dictionary<int, MU.Data.Config.CBianqiang>();
    private Dictionary<int, MU.Data.Config.CBianqiangCapacity> m_dicBianqiangCapacity = new Dictionary<int, MU.Data.Config.CBianqiangCapacity>();
    public CStrongConfigDB()
    {
    }

    public override void F_InitConfigInfo()
    {
        InitNpcInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_dicBianqiang.Clear();
    }

    private void InitNpcInfo()
    {
        // Each assignment replaces the field's starting empty dictionary with the one CfgManager
        // returns for that table.
        m_dicBianqiang = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CBianqiang>(MU.Data.Config.CBianqiang.TableName);
        m_dicBianqiangCapacity = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CBianqiangCapacity>(MU.Data.Config.CBianqiangCapacity.TableName);
    }

    public MU.Data.Config.CBianqiangCapacity F_GetCBianqiangCapacity()
    {
        // The level is read on every call, not cached, and a level with no capacity row returns
        // null.
        int V_Level = BattleMgr.GetInstance().V_UserModel.V_Level;
        if (m_dicBianqiangCapacity.ContainsKey(V_Level) == false)
            return null;
        return m_dicBianqiangCapacity[V_Level];
    }

    public List<MU.Data.Config.CBianqiang> getResource()
    {
        // A new list is built per call from every row whose q_tab is 2, so callers may change it
        // without touching the cached table.
        List<MU.Data.Config.CBianqiang> strongList = new List<MU.Data.Config.CBianqiang>();
        foreach (KeyValuePair<int, MU.Data.Config.CBianqiang> pair in m_dicBianqiang)
        {
            if (pair.Value.q_tab == 2)
            {
                strongList.Add(pair.Value);
            }
        }
        return strongList;
    }

    public List<MU.Data.Config.CBianqiang> getStrong()
    {
        List<MU.Data.Config.CBianqiang> strongList = new List<MU.Data.Config.CBianqiang>();
        foreach (KeyValuePair<int, MU.Data.Config.CBianqiang> pair in m_dicBianqiang)
        {
            if (pair.Value.q_tab == 1)
            {
                strongList.Add(pair.Value);
            }
        }
        return strongList;
    }

    /// <summary>
    /// Linear scan over all rows; returns the first tab-1 row in the dictionary's enumeration order
    /// whose q_id equals index, or null if none does.
    /// </summary>
    public MU.Data.Config.CBianqiang getStrong(int index)
    {
        foreach (KeyValuePair<int, MU.Data.Config.CBianqiang> pair in m_dicBianqiang)
        {
            if (pair.Value.q_id == index && pair.Value.q_tab == 1)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as getStrong(int), but a row must match both fields: for (5, 2) it needs q_id 5
    /// and q_key 2 on a tab-1 row.
    /// </summary>
    public MU.Data.Config.CBianqiang getStrong2(int index, int index2)
    {
        foreach (KeyValuePair<int, MU.Data.Config.CBianqiang> pair in m_dicBianqiang)
        {
            if (pair.Value.q_id == index && pair.Value.q_key == index2 && pair.Value.q_tab == 1)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on q_key alone among tab-1 rows, so when several rows share a q_key the first one
    /// enumerated is returned.
    /// </summary>
    public MU.Data.Config.CBianqiang getStrong3(int index)
    {
        foreach (KeyValuePair<int, MU.Data.Config.CBianqiang> pair in m_dicBianqiang)
        {
            if (pair.Value.q_key == index && pair.Value.q_tab == 1)
            {
                return pair.Value;
            }
        }
        return null;
    }
}
