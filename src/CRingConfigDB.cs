/*
 * Holds five ring-related config tables, each keyed by int id and loaded from CfgManager in
 * F_InitConfigInfo. Direct lookups by key return null for a missing id, and F_GetRing also logs an
 * error. The other queries scan a whole table on each call: filtering rings by race, finding an
 * invade ring by ring id and level, taking the highest invade level for a type, and listing
 * masteries for a ring and career. Unload clears every table, so lookups made after it return
 * null, 0 or empty lists until F_InitConfigInfo runs again.
 */
using System.Collections.Generic;

using MU.Base;
using MU.Base.DB;
using MU.Data.Config;

public class CRingConfigDB : ConfigBase
{
    //配置数据
    private Dictionary<int, CRing> dicRingList = new Dictionary<int, CRing>();
    /// <summary>
    /// F_InitConfigInfo replaces these empty instances, so they only matter for calls made before
    /// initialisation.
    /// </summary>
    private Dictionary<int, CLadderRing> dicLadderRing = new Dictionary<int, CLadderRing>();
    private Dictionary<int, CInvadeRing> dicInvadeRing = new Dictionary<int, CInvadeRing>();
    private Dictionary<int, CRingmastery> dicRingMasteryDic = new Dictionary<int, CRingmastery>();
    private Dictionary<int, CTitansRing> dicTitansRing = new Dictionary<int, CTitansRing>();

    public CRingConfigDB()
        : base()
    {

    }

    public override void F_InitConfigInfo()
    {
        dicRingList= CfgManager.GetInstance().getAllCfgItems<int, CRing>(CRing.TableName);
        dicLadderRing = CfgManager.GetInstance().getAllCfgItems<int, CLadderRing>(CLadderRing.TableName);
        dicInvadeRing = CfgManager.GetInstance().getAllCfgItems<int, CInvadeRing>(CInvadeRing.TableName);
        dicRingMasteryDic = CfgManager.GetInstance().getAllCfgItems<int, CRingmastery>(CRingmastery.TableName);
        dicTitansRing = CfgManager.GetInstance().getAllCfgItems<int, CTitansRing>(CTitansRing.TableName);
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        dicRingList.Clear();
        dicLadderRing.Clear();
        dicInvadeRing.Clear();
        dicRingMasteryDic.Clear();
        dicTitansRing.Clear();
    }

    public CLadderRing F_GetLadderRing(int pId)
    {
        if (dicLadderRing.ContainsKey(pId))
        {
            return dicLadderRing[pId];
        }
        return null;
    }
    public CTitansRing F_GetTitansRing(int pId)
    {
        if (dicTitansRing.ContainsKey(pId))
        {
            return dicTitansRing[pId];
        }
        return null;
    }

    public CRing F_GetRing(int id)
    {
        if (!dicRingList.ContainsKey(id))
        {
            Debuger.LogError("没有找到指定戒指信息，id为：" + id);
            return null;
        }
        return dicRingList[id];
    }
    public List<CRing> F_GetRaceRing(int iRace)
    {
        List<CRing> iRingList = new List<CRing>();
        foreach (var item in dicRingList.Values)
        {
            // q_race is stored as text and parsed for every row; a row whose race is not an
            // integer makes int.Parse throw, and the whole query fails.
            if (int.Parse(item.q_race) == iRace)
            {
                iRingList.Add(item);
            }
        }
        return iRingList;
    }

    //通过阶层的id获改阶层的信息
    public CInvadeRing F_GetInvadeRingConfig(int keyId)
    {
        // Unlike the two-argument overload, this one looks up by dictionary key rather than by the
        // row's q_ring_id.
        if (dicInvadeRing.ContainsKey(keyId))
            return dicInvadeRing[keyId];
        else
            return null;
    }

    public CInvadeRing F_GetInvadeRingConfig(int id, int level)
    {
        CInvadeRing cInvadeRing = null;
        // Returns the first row, in enumeration order, whose q_ring_id and q_level both match;
        // null if no row matches.
        Dictionary<int, CInvadeRing>.Enumerator enume = dicInvadeRing.GetEnumerator();
        while (enume.MoveNext())
        {
            if (enume.Current.Value.q_ring_id == id)
                if (enume.Current.Value.q_level == level)
                {
                    cInvadeRing = enume.Current.Value;
                    break;
                }
        }

        // The enumerator is used by hand rather than through foreach, so it is disposed explicitly
        // here.
        enume.Dispose();
        return cInvadeRing;
    }

    /// <summary>
    /// 获取当前组栏位的最大阶层
    /// </summary>
    /// <param name="type">组栏位</param>
    /// <returns></returns>
    public int F_GetInvadeRingMaxLv(int type)
    {
        // Starting from 0 means an unknown type yields 0. Rows of type 5 with levels 1, 3 and 2
        // give 3.
        int iMaxLv = 0;
        Dictionary<int, CInvadeRing>.Enumerator enume = dicInvadeRing.GetEnumerator();
        while (enume.MoveNext())
        {
            if (enume.Current.Value.q_type == type)
            {
                if (enume.Current.Value.q_level > iMaxLv)
                    iMaxLv = enume.Current.Value.q_level;
            }
        }
        enume.Dispose();
        return iMaxLv;
    }

    //根据职业和戒指id获取精通列表
    public List<CRingmastery> F_GetRingMasteryListByRIdAndJob(int iRingId, int iJob)
    {
        List<CRingmastery> retList = new List<CRingmastery>();
        Dictionary<int, CRingmastery>.Enumerator enume = dicRingMasteryDic.GetEnumerator();
        while (enume.MoveNext())
        {
            if (enume.Current.Value.q_ringid == iRingId)
                if (enume.Current.Value.q_career == iJob)
                {
                    retList.Add(enume.Current.Value);
                }
        }
        enume.Dispose();

        // Sorting by q_masteryid ascending gives callers a fixed order that does not depend on
        // dictionary enumeration.
        retList.Sort((a, b) => a.q_masteryid.CompareTo(b.q_masteryid));
        return retList;
    }

    //通过精通的唯一Id获取精通的信息
    public CRingmastery F_GetRingMasteryById(int masteryId)
    {
        // The dictionary is keyed by mastery id, so this is a direct lookup; a missing id gives
        // null without logging.
        if (dicRingMasteryDic.ContainsKey(masteryId))
        {
            return dicRingMasteryDic[masteryId];
        }
        return null;
    }
}
