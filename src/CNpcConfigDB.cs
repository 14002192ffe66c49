/*
 * Loads the NPC table from CfgManager into a dictionary keyed by NPC id, and parses global config
 * entry 971 into a second map from NPC id to a rage value. F_InitConfigInfo must run before any
 * lookup, because every query reads m_dicNpcList directly. The map and resource queries scan the
 * whole NPC table on each call. The rage map is built again on demand in F_GetLostTowerNpcRage
 * whenever it is null or empty, so it recovers after unload without a full re-init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using MU.Base;
using MU.Base.DB;
using MU.Data.Config;
using MU.Manager;

public class CNpcConfigDB : ConfigBase
{
    Dictionary<int, CNpc> m_dicNpcList = new Dictionary<int,CNpc>();
    //<npcId,killRage>
    Dictionary<int, int> m_LostTowerNpcRageDic;
    public CNpcConfigDB() : base()
    {

    }

    public override void F_InitConfigInfo()
    {
        InitNpcInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_dicNpcList.Clear();
        if (m_LostTowerNpcRageDic != null)
        {
            m_LostTowerNpcRageDic.Clear();
        }
    }

    void InitNpcInfo()
    {
        m_dicNpcList = CfgManager.GetInstance().getAllCfgItems<int, CNpc>(CNpc.TableName);
        InitLostTowerNpcInfo();
    }

    void InitLostTowerNpcInfo()
    {
        // If this global entry is absent, the method returns early and leaves the rage map as it
        // was, which is null before the first successful parse.
        CGlobal lostTowerRageInfo = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(971);
        if (lostTowerRageInfo == null)
        {
            return;
        }

        m_LostTowerNpcRageDic = new Dictionary<int, int>();
        // Each ';'-separated item is split on '_'; the first field is ignored, the second is the
        // NPC id and the third is the rage, so "a_1001_3" maps 1001 to 3.
        string[] dataArr=lostTowerRageInfo.q_string_value.Split(';');
        for (int i = 0; i < dataArr.Length; i++)
        {
            string[] strArr=dataArr[i].Split('_');
            int npcId=int.Parse(strArr[1]);
            // On a duplicate NPC id the first occurrence is kept and later ones are skipped.
            if (!m_LostTowerNpcRageDic.ContainsKey(npcId))
            {
                m_LostTowerNpcRageDic.Add(npcId,int.Parse(strArr[2]));
            }
        }
    }

    public CNpc F_GetNpc(int pId)
    {
        // An unknown id is logged and answered with the entry stored under key 999999; if that key
        // is also absent, the indexer throws KeyNotFoundException.
        if (!m_dicNpcList.ContainsKey(pId))
        {
            Debuger.LogError("没有找到指定npc信息，id为：" + pId);
            return m_dicNpcList[999999];
        }
        return m_dicNpcList[pId];
    }

    public List<CNpc> F_GetNpcInMap(int pMapId)
    {
        List<CNpc> returnList = new List<CNpc>();
        List<int> keyList = new List<int>(m_dicNpcList.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            if (m_dicNpcList[keyList[i]].q_map == pMapId)
            {
                returnList.Add(m_dicNpcList[keyList[i]]);
            }
        }
        return returnList;
    }

    /// <summary>
    /// Returns each matching NPC's resource name once, in the order first seen while enumerating
    /// the dictionary.
    /// </summary>
    public List<string> F_GetNpcResInMap(int pMapId)
    {
        List<string> resourceList = new List<string>();
        foreach (var item in m_dicNpcList)
        {
            CNpc npc = item.Value;
            if (npc.q_map == pMapId)
            {
                if (!resourceList.Contains(npc.q_resource))
                {
                    resourceList.Add(npc.q_resource);
                }
            }
        }
        return resourceList;
    }

    public List<string> F_GetAllNpcRes()
    {
        List<string> resourceList = new List<string>();
        foreach (int key in m_dicNpcList.Keys)
        {
            if (!resourceList.Contains(m_dicNpcList[key].q_resource))
            {
                resourceList.Add(m_dicNpcList[key].q_resource);
            }
        }
        return resourceList;
    }
    //<厄运塔瘴气波数配置
    public int F_GetLostTowerNpcRage(int npcId)
    {
        // A null or empty map triggers a re-parse, so a call after unload rebuilds it. Unknown
        // ids, and a missing global entry, yield 0.
        if (m_LostTowerNpcRageDic == null || m_LostTowerNpcRageDic.Count == 0)
        {
            InitLostTowerNpcInfo();
        }
        if (m_LostTowerNpcRageDic != null && m_LostTowerNpcRageDic.ContainsKey(npcId))
        {
            return m_LostTowerNpcRageDic[npcId];
        }
        return 0;
    }
}
