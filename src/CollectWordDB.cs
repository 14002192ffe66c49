/*
 * Caches the collect-word table as a dictionary from CfgManager on init, clears it on unload, and
 * looks entries up by id.
 */
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;
using MU.Data.Config;

/// <summary>
/// 集字的配置
/// </summary>
public class CollectWordDB : ConfigBase 
{
    /// <summary>
    /// 集字的配置
    /// </summary>
    private Dictionary<int, CCollectWord> dicCollectWordList = new Dictionary<int, CCollectWord>();
    public CollectWordDB()
    {
    }

    /// <summary>
    /// Returns the live dictionary; init replaces it with a new instance, so a reference held from
    /// before a reinit no longer matches.
    /// </summary>
    public Dictionary<int, CCollectWord> v_dicCollectWordList{get{return dicCollectWordList;}}

    public override void F_InitConfigInfo()
    {
        InitCollectWordInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        dicCollectWordList.Clear();
    }

    /// <summary>
    /// 初始化集字的配置信息
    /// </summary>
    private void InitCollectWordInfo()
    {
        dicCollectWordList = CfgManager.GetInstance().getAllCfgItems<int, CCollectWord>(CCollectWord.TableName);
    }

    /// <summary>
    /// 获取集字信息,不存在时为NULL
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CCollectWord F_GetCollectWord(int id)
    {
        // A missing id is logged as an error and yields null rather than throwing.
        if (!dicCollectWordList.ContainsKey(id))
        {
            Debuger.LogError("没有找到指定集字信息，id为：" + id);
            return null;
        }
        return dicCollectWordList[id];
    }
}
