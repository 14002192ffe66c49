/*
 * Keeps CTeam config rows from the "q_team" table in a map keyed by q_id. The map is filled at
 * init and emptied on unload, and rows can be looked up by id or by q_dungeon_id.
 */
using System.Collections.Generic;

public class CTeamConfigDB : MU.Base.DB.ConfigBase
{
    private Dictionary<int, MU.Data.Config.CTeam> m_DicTeamInfo = new Dictionary<int, MU.Data.Config.CTeam>();

    public CTeamConfigDB()
    {
    }

    public override void F_InitConfigInfo()
    {
        InitTeamInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_DicTeamInfo.Clear();
    }

    #region 处理逻辑
    private void InitTeamInfo()
    {
        List<MU.Data.Config.CTeam> l = CfgManager.GetInstance().getAllCfgItems<MU.Data.Config.CTeam>("q_team");
        foreach (MU.Data.Config.CTeam item in l)
        {
            // Add throws on a repeated q_id, so team ids in the table have to be unique.
            m_DicTeamInfo.Add(item.q_id,item);
        }
    }
    #endregion

    #region 公开的接口
    public MU.Data.Config.CTeam F_GetTeamInfo(int id)
    {
        // A missing id is logged as an error before null is returned.
        if (!m_DicTeamInfo.ContainsKey(id))
        {
            Debuger.LogError("没有找到指定CTeam信息，id为："+id);
            return null;
        }
        return m_DicTeamInfo[id];
    }

    public MU.Data.Config.CTeam F_GetTeamInfoByTargetId(int pTargetId)
    {
        // Linear scan; returns the first team whose q_dungeon_id equals pTargetId, or null.
        foreach (var item in m_DicTeamInfo)
        {
            if (item.Value.q_dungeon_id == pTargetId) return item.Value;
        }
        return null;
    }

    public Dictionary<int, MU.Data.Config.CTeam> F_GetAllTeamInfo()
    {
        // Returns the internal dictionary itself, so changes made by a caller affect later
        // lookups.
        return m_DicTeamInfo;
    }
    #endregion
}
