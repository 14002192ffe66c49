/*
 * Builds four lookups from the horcrux tables: base rows by id, series by series id, and level-up
 * and enchant rows by string keys joined with '_'. Series come from no table of their own. The
 * first base row with a new q_seriesid creates a HorcruxSerie from that row's id and name. The
 * getters rebuild the same joined key from their arguments and return null on a miss. The list
 * methods copy dictionary values into new lists.
 */
using System.Collections.Generic;
using UnityEngine;

using MU.Base.DB;
using MU.Data;
using MU.Data.Config;

public class CHorcruxConfigDB : ConfigBase
{
    #region 模块函数
    public CHorcruxConfigDB()
    { 
        
    }
    
    public override void F_InitConfigInfo()
    {

        List<CHorcruxBase> tmpList = CfgManager.GetInstance().getAllCfgItems<CHorcruxBase>(CHorcruxBase.TableName);

        if (null != tmpList)
        {
            HorcruxSerie tmpSer=null;
            for (int i = 0; i < tmpList.Count; i++)
            {
                // Add throws on a repeated q_id, which stops the load partway.
                m_HorcruxBaseDic.Add(tmpList[i].q_id, tmpList[i]);
                // Later rows of an existing series leave its stored name unchanged.
                if (!m_HorcruxSerieDic.ContainsKey(tmpList[i].q_seriesid))
                {
                    tmpSer = new HorcruxSerie();
                    tmpSer.V_id = tmpList[i].q_seriesid;
                    tmpSer.V_name=tmpList[i].q_seriesname;
                    m_HorcruxSerieDic.Add(tmpSer.V_id, tmpSer);
                }
            }
        }

        List<CHorcruxLevup> tmpLevupList = CfgManager.GetInstance().getAllCfgItems<CHorcruxLevup>(CHorcruxLevup.TableName);
        if (null != tmpLevupList)
        {
            for (int i = 0; i < tmpLevupList.Count; i++)
            {
                // The key joins horcrux id and level, so id 101 at level 3 gives "101_3";
                // F_GetHorcruxLevup builds the same format.
                m_HorcruxLevelDic.Add(tmpLevupList[i].q_horcruxid + "_" + tmpLevupList[i].q_lev, tmpLevupList[i]);
            }
        }

        List<CHorcruxEnchant> tmpEnchantList = CfgManager.GetInstance().getAllCfgItems<CHorcruxEnchant>(CHorcruxEnchant.TableName);
        if (null != tmpEnchantList)
        {
            for (int i = 0; i < tmpEnchantList.Count; i++)
            {
                // The key joins horcrux id and polish id; in F_GetHorcruxEnchant the pos argument
                // fills the second part.
                m_HorcruxEnchant.Add(tmpEnchantList[i].q_horcruxid + "_" + tmpEnchantList[i].q_polishid, tmpEnchantList[i]);
            }
        }
       
    }



    public override void F_UnLoadNoUseConfigInfo()
    {
        m_HorcruxBaseDic.Clear();     
        m_HorcruxLevelDic.Clear();
        m_HorcruxEnchant.Clear();
        m_HorcruxSerieDic.Clear();
    }

    #endregion
    #region public

    /// <summary>
    /// Returns a new list each call, so callers can change it without touching the map.
    /// </summary>
    public List<CHorcruxBase> F_GetHorcruxBaseList() 
    {
        List<CHorcruxBase> list = new List<CHorcruxBase>();
        Dictionary<int, CHorcruxBase>.Enumerator enu = m_HorcruxBaseDic.GetEnumerator();
        while (enu.MoveNext())
        {
            list.Add(enu.Current.Value);
        }
        enu.Dispose();
        return list;
    }

    public CHorcruxBase F_GetHorcruxBase(int id)
    {
        if (m_HorcruxBaseDic.ContainsKey(id)) 
        {
            return m_HorcruxBaseDic[id];
        }

        return null;
    }

    public CHorcruxLevup F_GetHorcruxLevup(int id, int lv)
    {
        string key = id + "_" + lv;
        if (m_HorcruxLevelDic.ContainsKey(key))
        {
            return m_HorcruxLevelDic[key];
        }
        return null;
    }

    public CHorcruxEnchant F_GetHorcruxEnchant(int id,int pos)
    {
        string key = id + "_" + pos;
        if (m_HorcruxEnchant.ContainsKey(key))
        {
            return m_HorcruxEnchant[key];
        }
        return null;
    }

    public List<HorcruxSerie> F_GetHorcruxSeries()
    { 
        List<HorcruxSerie> list=new List<HorcruxSerie>();
        Dictionary<int, HorcruxSerie>.Enumerator enu=m_HorcruxSerieDic.GetEnumerator();
        while (enu.MoveNext())
        {
           list.Add(enu.Current.Value);
        }
        enu.Dispose();
        return list;
    }

    /// <summary>
    /// Scans every base row linearly and keeps those whose q_seriesid equals serId; an unknown
    /// series yields an empty list.
    /// </summary>
    public List<CHorcruxBase> F_ShowChildSeries(int serId) 
    {
        List<CHorcruxBase> list = new List<CHorcruxBase>();
        Dictionary<int, CHorcruxBase>.Enumerator enu = m_HorcruxBaseDic.GetEnumerator();
        while (enu.MoveNext())
        {
            if (enu.Current.Value.q_seriesid == serId)
            {
                list.Add(enu.Current.Value);
            }
        }
        enu.Dispose();
        return list;
    }
    #endregion
    #region MemberArgs
    private Dictionary<int, CHorcruxBase> m_HorcruxBaseDic = new Dictionary<int, CHorcruxBase>();
    private Dictionary<string, CHorcruxLevup> m_HorcruxLevelDic = new Dictionary<string, CHorcruxLevup>();
    private Dictionary<string, CHorcruxEnchant> m_HorcruxEnchant = new Dictionary<string, CHorcruxEnchant>();
    private Dictionary<int, HorcruxSerie> m_HorcruxSerieDic = new Dictionary<int, HorcruxSerie>();
    #endregion
}

/// <summary>
/// A series entry built in F_InitConfigInfo from a base row's q_seriesid and q_seriesname.
/// </summary>
public class HorcruxSerie
{
    public int V_id;
    public string V_name;
}
