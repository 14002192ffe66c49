/*
 * Loads every CCreatRole record into an int-keyed map on F_InitConfigInfo. It returns the record
 * for a base job id, or null when that key is missing or unload has cleared the map.
 */
using System.Collections.Generic;

using MU.Data.Config;

public class CCreateRoleDB : MU.Base.DB.ConfigBase
{
    private Dictionary<int, CCreatRole> m_map = new Dictionary<int, CCreatRole>();

    public CCreateRoleDB()
    {

    }

    override public void F_InitConfigInfo()
    {
        m_map = CfgManager.GetInstance().getAllCfgItems<int, CCreatRole>(CCreatRole.TableName);
    }

    override public void F_UnLoadNoUseConfigInfo()
    {
        m_map.Clear();
    }

    public CCreatRole F_GetRoleInfo(int pBaseJobId)
    {
        if (m_map.ContainsKey(pBaseJobId))
        {
            return m_map[pBaseJobId];
        }

        return null;
    }
}
