/*
 * Holds two tables from CfgManager: battle exp rows and attribute rows, both keyed by id. Init
 * replaces both fields with the dictionaries that the manager returns, and unload clears them.
 * Lookups return null for an unknown id, and the battle exp lookup also logs an error.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

public class CBattleExpConfigDB : ConfigBase
{
    private Dictionary<int, CBattleExp> m_DicBattleExp = new Dictionary<int, CBattleExp>();

    public CBattleExpConfigDB() { }

    public override void F_InitConfigInfo()
    {
        InitRingChapterInfo();
        // m_AttrInfos stays null until this runs, so the attribute lookups throw if called before
        // init.
        m_AttrInfos = CfgManager.GetInstance().getAllCfgItems<int, CAttribute>(CAttribute.TableName);
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_DicBattleExp.Clear();
        // The attribute dictionary has no initializer, so it can still be null here if init never
        // ran.
        if(m_AttrInfos != null)
        {
            m_AttrInfos.Clear();
        }
    }

    void InitRingChapterInfo()
    {
        m_DicBattleExp = CfgManager.GetInstance().getAllCfgItems<int, CBattleExp>(CBattleExp.TableName);
       
    }

    public CBattleExp F_GetBattleExp(int pId)
    {
        if (!m_DicBattleExp.ContainsKey(pId))
        {
            Debuger.LogError("没有找到指定BattleExp信息，id为："+pId);
            return null; 
        }
        return m_DicBattleExp[pId];
    }

    #region q_attrbute_show show的属性配置
    /// <summary>
    /// 存储属性面板数据
    /// </summary>
    private Dictionary<int, CAttribute> m_AttrInfos;
    /// <summary>
    /// 获取所有 属性面板数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, CAttribute> F_GetAllAttrInfos()
    {
        return m_AttrInfos;
    }

    /// <summary>
    /// 获取指定属性信息
    /// </summary>
    /// <param name="id">属性Id</param>
    public CAttribute F_GetAttrInfo(int id)
    {
        if (m_AttrInfos.ContainsKey(id))
        {
            return m_AttrInfos[id];
        }
        return null;
    }

    /// <summary>
    /// 根据属性类型 获取显示的属性面板
    /// </summary>
    /// <param name="type"></param>
    public List<CAttribute> F_GetTypeAttrInfos(int type)
    {
        List<CAttribute> pInfo = new List<CAttribute>();
        // Scans every attribute and returns a new list in dictionary order; the list is empty when
        // no q_function matches.
        foreach (var item in m_AttrInfos.Values)
        {
            if(item.q_function == type)
            {
                pInfo.Add(item);
            }
        }
        return pInfo;
    }
    #endregion
}
