/*
 * Caches every CPandoraShow config record by int id when F_InitConfigInfo runs, exposes the whole
 * map through M_map, and answers single-record lookups by id. F_UnLoadNoUseConfigInfo empties the
 * map.
 */
using System.Collections.Generic;
using MU.Data.Config;

public class CBuyGiftConfigDB : MU.Base.DB.ConfigBase
{
    private Dictionary<int, CPandoraShow> m_map = new Dictionary<int, CPandoraShow>();
    public Dictionary<int, CPandoraShow> M_map
    {
        get { return m_map; }
    }

    public CBuyGiftConfigDB()
    {

    }

    override public void F_InitConfigInfo()
    {
        InitAllInfo();
    }

    override public void F_UnLoadNoUseConfigInfo()
    {
        m_map.Clear();       
    }
    
   
    private void InitAllInfo()
    {
        m_map = CfgManager.GetInstance().getAllCfgItems<int, CPandoraShow>(CPandoraShow.TableName);
     }

    /// <summary>
    /// Returns null when the id is absent, including after unload has cleared the map.
    /// </summary>
    public CPandoraShow F_GetRecByItemId(int pId)
    {
        if (m_map.ContainsKey(pId))
        {
            return m_map[pId];
        }
        else
        {
            return null;
        }
    }

}
