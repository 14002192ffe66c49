/*
 * Loads the equipment rule table keyed by int and answers level-based lookups. For a given level,
 * the first rule met whose q_id is at or above that level supplies either an equipment resource
 * name for a job and slot, or a horse level. A level of zero stands for the current player's
 * level, read from the battle manager's user model.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;

public class CEquipRuleDB : ConfigBase
{
	private Dictionary<int, CEquipRule> m_map = new Dictionary<int, CEquipRule>();

	public CEquipRuleDB()
	{
	}

	public Dictionary<int, CEquipRule> M_map
	{
		get
		{
			return this.m_map;
		}
	}

    public override void F_InitConfigInfo()
    {
        InitAllExchangeInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_map.Clear();
    }

	private void InitAllExchangeInfo()
	{
        m_map = CfgManager.GetInstance().getAllCfgItems<int, CEquipRule>(CEquipRule.TableName);
	}

    public string F_GetEquipResName(int pIndex, int job, int level)
    {
        if (level == 0) level = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);

        // The job is reduced to its base job before it is compared with each entry's first field.
        job = (int)MU.Common.UtilJob.F_GetBaseJob((MU.Common.EM_Job)job);
        foreach (var item in m_map)
        {
            if (level <= item.Value.q_id)
            {
                // q_equip_resource holds ';'-separated entries of the form job,res1,res2,…; for
                // example "1,a,b;2,c,d" with job 2 and pIndex 2 yields "d". pIndex counts from 1,
                // so 0, or an index past an entry's last field, finds nothing there and the search
                // moves on.
                string[] strs = item.Value.q_equip_resource.Split(';');
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] strs2 = strs[i].Split(',');
                    int jobnum = int.Parse(strs2[0]);
                    if (jobnum == job)
                    {
                        for (int j = 1; j < strs2.Length; j++)
                        {
                            if (pIndex == j)
                            {
                                return strs2[j];
                            }
                        }
                    }
                }
            }
        }
        // Empty when no rule covers the level or no entry matches both job and slot.
        return string.Empty;
    }
    
    public int F_GetHorseLevel(long level)
    {
        if (level == 0) level = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);

        foreach (var item in m_map)
        {
            if (level <= item.Value.q_id)
            {
                return item.Value.q_horselev;
            }
        }
        // Falls back to 1 when the level is above every rule's q_id.
        return 1;
    }
}
