/*
 * Loads three hawkeye config tables into per-instance lookups and answers queries against them.
 * F_InitConfigInfo fills the answer map with names and the bank map with HawkeyeBankConfig objects
 * whose strings are parsed by ParseString, and it takes the source table whole;
 * F_UnLoadNoUseConfigInfo empties all three. Scale values from the source table index the static
 * V_IconSize table. F_GetHawkeyeIconSizeLess combines a bank's icon ids with source scales to draw
 * a random icon that is no larger than a given one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Base.DB;
using MU.Data;
using MU.Data.Config;

public class CHawkeyeConfigDB : ConfigBase
{
    #region 模块函数
    public CHawkeyeConfigDB()
    {        
    }
    
    public override void F_InitConfigInfo()
    {
        InitHawkeyeAnswer(); 
        InitHawkeyeBank();
        InitHawkeyeSource();       
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_DicHawkeyeAnswer.Clear();
        m_DicHawkeyeBank.Clear();
        m_DicHawkeyeSource.Clear();
    }
    #endregion
    #region private
	private void InitHawkeyeAnswer()
    {
       // Add throws ArgumentException on a key already present, so a second load needs
       // F_UnLoadNoUseConfigInfo to clear the map first.
       System.Collections.Generic.Dictionary<int, CHawkeyeAnswer> tmpDic =CfgManager.GetInstance().getAllCfgItems<int, CHawkeyeAnswer>("q_hawkeye_answer");
       foreach (KeyValuePair<int, CHawkeyeAnswer> value in tmpDic)
        {
            m_DicHawkeyeAnswer.Add(value.Key, value.Value.q_name);
        }
    } 
    private void InitHawkeyeBank()
    {
        System.Collections.Generic.Dictionary<int, CHawkeyeBank> tmpDic = CfgManager.GetInstance().getAllCfgItems<int, CHawkeyeBank>("q_hawkeye_bank");
        foreach (KeyValuePair<int, CHawkeyeBank> value in tmpDic)
        {
            // Both strings pass through ParseString, so a non-numeric token in q_condition or
            // q_icon throws FormatException out of the load.
            HawkeyeBankConfig tmpHBC = new HawkeyeBankConfig(value.Value.q_id, ParseString(value.Value.q_condition), ParseString(value.Value.q_icon));
            if (tmpHBC != null)
            {
                // Rows that share a q_id overwrite one another, so only the last one enumerated is
                // kept; the map is keyed by q_id, not by the table key.
                if (m_DicHawkeyeBank.ContainsKey(value.Value.q_id))
                {
                    m_DicHawkeyeBank[value.Value.q_id] = tmpHBC;
                }
                else
                {
                    m_DicHawkeyeBank.Add(value.Value.q_id, tmpHBC);
                }
            }
            
        }
    }
    private void InitHawkeyeSource()
    {
        // The field becomes the dictionary handed back by CfgManager, replacing the initial empty
        // one.
        m_DicHawkeyeSource = CfgManager.GetInstance().getAllCfgItems<int, CHawkeyeSource>("q_hawkeye_source");
    }

    /// <summary>
    /// Reads alternating key and value tokens, split on '_' or ';'. Repeated keys add up, so
    /// "1_2;1_3" gives {1:5}. A value of -1 replaces whatever the key held and then blocks later
    /// additions, so "5_2;5_-1;5_4" gives {5:-1}. A trailing unpaired token is dropped, and an
    /// empty string splits to one token and returns an empty map.
    /// </summary>
    private Dictionary<int, int> ParseString(string pStr)
    {
        Dictionary<int, int> tmpDic = new Dictionary<int, int>();
        string[] strSet = pStr.Split(new char[] { '_',';' });        
        for (int n = 0; n < strSet.Length; n+=2)
        {
            if (n >= strSet.Length || n + 1 >= strSet.Length)
            {
                break;
            }
            int tmpKey = int.Parse(strSet[n]);          
            int tmpValue = int.Parse(strSet[n + 1]);            
            if (tmpValue == -1)
            {
                if (!tmpDic.ContainsKey(tmpKey))
                {
                    tmpDic.Add(tmpKey, tmpValue);
                }
                else
                {
                    tmpDic.Remove(tmpKey);
                    tmpDic.Add(tmpKey, tmpValue);
                }
               
            }
            else
            {
                if (!tmpDic.ContainsKey(tmpKey))
                {                    
                    tmpDic.Add(tmpKey, tmpValue);
                }
                else
                {
                    int tmpV = 0;
                    // Once a key holds -1 this test fails, and the new value is discarded.
                    if (tmpDic.TryGetValue(tmpKey, out tmpV) && tmpV != -1)
                    {
                        tmpValue += tmpV;
                        tmpDic.Remove(tmpKey);
                        tmpDic.Add(tmpKey, tmpValue);
                    }
                }
            }
            
        }
        return tmpDic;
    }
    #endregion   
    #region public
    public string F_GetHawkeyeAnswer(int pId)
    {
        if (!m_DicHawkeyeAnswer.ContainsKey(pId))
        {
            return System.String.Empty;
        }
        else
        {            
            return m_DicHawkeyeAnswer[pId];
        }
    }

    public HawkeyeBankConfig F_GetHawkeyeBank(int pId)
    {
        if (!m_DicHawkeyeBank.ContainsKey(pId)) 
        {
            return null;
        }
        else
        {
            return m_DicHawkeyeBank[pId];
        }
    }

    /// <summary>
    /// Returns the bank's own dictionary, so changes the caller makes alter the loaded config.
    /// </summary>
    public Dictionary<int,int> F_GetHawkeyeBankCondition(int pId)
    {
        if (!m_DicHawkeyeBank.ContainsKey(pId))
        {
            return null;
        }
        else
        {
            return m_DicHawkeyeBank[pId].V_DicCondition;
        }
    }

    public Dictionary<int, int> F_GetHawkeyeBankStorage(int pId)
    {
        if (!m_DicHawkeyeBank.ContainsKey(pId))
        {
            return null;
        }
        else
        {
            return m_DicHawkeyeBank[pId].V_DicIconStorage;
        }
    }

    public CHawkeyeSource F_GetHawkeyeSource(int pId)
    {
        if (!m_DicHawkeyeSource.ContainsKey(pId))
        {
            return null;
        }
        else
        {
            return m_DicHawkeyeSource[pId];
        }
    }

    public int F_GetHawkeyeIconScale(int pId)
    {
        if (m_DicHawkeyeSource.ContainsKey(pId))
        {
            return m_DicHawkeyeSource[pId].q_scale;
        }
        return 0;
    }

    /// <summary>
    /// Looks up in two steps, from id to q_scale and then from scale to pixel size. A source with
    /// q_scale 3 yields 120x120; an unknown id or a scale outside 1 to 5 yields Vector2.zero.
    /// </summary>
    public Vector2 F_GetHawkeyeIconSize(int pId)
    {      
        if (m_DicHawkeyeSource.ContainsKey(pId) && V_IconSize.ContainsKey(m_DicHawkeyeSource[pId].q_scale)) 
        {
            return V_IconSize[m_DicHawkeyeSource[pId].q_scale];            
        }
        return Vector2.zero;
    }

    /// <summary>
    /// Static and public, so every instance shares this one scale-to-size table.
    /// </summary>
    public static Dictionary<int, Vector2> V_IconSize = new Dictionary<int, Vector2>()       
    {
        { 1, new Vector2(60, 60)},
        { 2, new Vector2(80, 80)},
        { 3, new Vector2(120, 120) },
        { 4, new Vector2(160, 160) },
        { 5, new Vector2(200, 200) },
    };

    /// <summary>
    /// Randomly picks a key of bank pBank's icon storage whose source q_scale is at most pId's,
    /// with up to 50 draws taken with replacement. For example, with pId at scale 3 and keys 10
    /// (scale 5) and 11 (scale 2), each draw finds 11 with chance one half. An empty storage
    /// returns pId at once. An unknown id or 50 misses logs a warning and returns pId.
    /// </summary>
    public int F_GetHawkeyeIconSizeLess(int pId, int pBank)
    {
        if (m_DicHawkeyeSource.ContainsKey(pId) && m_DicHawkeyeBank.ContainsKey(pBank)) 
        {
            int tmpScale = m_DicHawkeyeSource[pId].q_scale;
            List<int> tmpList = new List<int>();
            foreach (var item in m_DicHawkeyeBank[pBank].V_DicIconStorage)
            {
                tmpList.Add(item.Key);
            }
            int tmpRandom = 0;
            int tmpCount = 0;
            if (tmpList.Count == 0) return pId;
            do
            {
                // With an empty icon storage, Range(0, 0) would return 0, so an empty list
                // returns early above.
                int tmpIndex = UnityEngine.Random.Range(0, tmpList.Count);
                // A key absent from the source table never matches and just uses up a try.
                if (m_DicHawkeyeSource.ContainsKey(tmpList[tmpIndex]) && m_DicHawkeyeSource[tmpList[tmpIndex]].q_scale <= tmpScale)
                {
                    tmpRandom = tmpList[tmpIndex];
                    return tmpRandom;                    
                }
                tmpCount++;
            }
            while (tmpRandom == 0 && tmpCount < 50);
        }
        Debug.LogWarning("配置没有");
        return pId;        
    }

    #endregion
    #region MemberArgs

    private Dictionary<int, string> m_DicHawkeyeAnswer = new Dictionary<int, string>();
    private Dictionary<int, HawkeyeBankConfig> m_DicHawkeyeBank = new Dictionary<int, HawkeyeBankConfig>();
    private Dictionary<int, CHawkeyeSource> m_DicHawkeyeSource = new Dictionary<int, CHawkeyeSource>();
    
    /// <summary>
    /// Holds one parsed bank row; F_GetHawkeyeIconSizeLess reads only the keys of V_DicIconStorage.
    /// </summary>
    public class HawkeyeBankConfig
    {
        public int V_Id;
        public Dictionary<int, int> V_DicCondition;
        public Dictionary<int, int> V_DicIconStorage;

        public HawkeyeBankConfig(int pId, Dictionary<int, int> pCond, Dictionary<int, int> pIcon)
        {
            V_Id = pId;
            V_DicCondition = pCond;
            V_DicIconStorage = pIcon;
        }
    }
    #endregion
}
