/*
 * Groups director rows into lists keyed by their q_director value and keeps change-equipment rows
 * keyed by id. F_InitConfigInfo fills both, F_UnLoadNoUseConfigInfo empties both, and lookups
 * return null for unknown ids.
 */
using System.Collections.Generic;

using MU.Base.DB;
using MU.Base;
using MU.Data.Config;
public class CPlotConfigDB: ConfigBase
{
    private Dictionary<int, List<CDirector>> m_DirectorDic = new Dictionary<int, List<CDirector>>();
    private Dictionary<int, CChangeEquipment> m_EquipmentDic = new Dictionary<int, CChangeEquipment>();

    public CPlotConfigDB()
    {
    }
    public override void F_InitConfigInfo()
    {
        F_InitCDirector();
        this.m_EquipmentDic = CfgManager.GetInstance().getAllCfgItems<int, CChangeEquipment>(CChangeEquipment.TableName);
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
       m_DirectorDic.Clear();
       m_EquipmentDic.Clear();
    }

	/// <summary>
	/// Adds to the existing lists instead of replacing them, so running it twice without an unload
	/// in between puts every row in twice.
	/// </summary>
	public void F_InitCDirector()
    {
        CDirector info = null;
        CfgManager.GetInstance().Foreach<CDirector>(CDirector.TableName, delegate(Bean obj) 
        {
            info = obj as CDirector;
            // Rows whose q_id is 0 are skipped; the rest go into their director's list in the
            // order Foreach visits them.
            if (info.q_id != 0)
            {
                if (!m_DirectorDic.ContainsKey(info.q_director))
                {
                    m_DirectorDic[info.q_director] = new List<CDirector>();
                }
                m_DirectorDic[info.q_director].Add(info);
            }
            return false;
        });
    }

    public List<CDirector> F_GetPlotInfoById(int id)
    {
        if (m_DirectorDic.ContainsKey(id)) return m_DirectorDic[id];
        return null;
    }

    public CChangeEquipment F_GetChangeEquipmentById(int id)
    {
        if (m_EquipmentDic.ContainsKey(id)) return m_EquipmentDic[id];
        return null;
    }
}
