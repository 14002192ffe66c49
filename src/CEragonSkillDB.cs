/*
 * Holds dragon skill rows keyed by skill id, loaded from the config manager on init and cleared on
 * unload. Both list methods filter rows by their q_role_type_client field.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;

public class CEragonSkillDB : ConfigBase
{
    private Dictionary<int, CDragonSkill> m_map = new Dictionary<int, CDragonSkill>();

	public CEragonSkillDB()
	{
	}

	public Dictionary<int, CDragonSkill> M_map
	{
		get
		{
			return m_map;
		}
	}

    public override void F_InitConfigInfo()
    {
        m_map = CfgManager.GetInstance().getAllCfgItems<int, CDragonSkill>(CDragonSkill.TableName);
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_map.Clear();
    }

    /// <summary>
    /// Appends matching rows to the caller's list without clearing it first.
    /// </summary>
    public void F_GetSkillList(List<CDragonSkill> tempList, int pType)
    {
        foreach (var item in m_map)
        {
            CDragonSkill info = item.Value;
            if (info.q_role_type_client == pType)
            {
                tempList.Add(info);
            }
        }
    }

    /// <summary>
    /// Appends matching skill ids and skips any id already present, including ones the caller put
    /// there.
    /// </summary>
    public void F_GetSkillList(List<int> tempList, int pType)
    {
        foreach (var item in m_map)
        {
            CDragonSkill info = item.Value;
            if (info.q_role_type_client == pType)
            {
                if (!tempList.Contains(info.q_id) )
                {
                    tempList.Add(info.q_id);
                }
            }
        }
    }

    public CDragonSkill F_GetDragonSkill(int skillId)
    {
        if (m_map.ContainsKey(skillId))
        {
            return m_map[skillId];
        }
        // Null when the id is not in the table.
        return null;
    }
}
