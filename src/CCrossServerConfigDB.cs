/*
 * Holds the ladder and cross-server config tables. F_InitConfigInfo loads all ten tables from
 * CfgManager in one pass, and the getters then read only the cached dictionaries. Single-record
 * getters return null for a missing key, two rank lookups scan score bands, and the season queries
 * build fresh filtered lists. F_UnLoadNoUseConfigInfo clears the season-awards map, while the
 * other tables keep their contents.
 */
using System.Collections.Generic;

using MU.Data.Config;


public class CCrossServerConfigDB : MU.Base.DB.ConfigBase
{
    //赛季奖励表
    private Dictionary<string, CSeasonAwards> m_dicSeasonAwards = new Dictionary<string, CSeasonAwards>();
    
    //天梯任务表
    private Dictionary<int, CLadderTask> m_dictask = new Dictionary<int, CLadderTask>();

    //段位表
    private Dictionary<int, CLadderRank> m_dicLadderRank = new Dictionary<int, CLadderRank>();
    //天梯设置表
    private Dictionary<int, CLadderconfig> m_dicLadderConfig = new Dictionary<int, CLadderconfig>();
    //积分 
    private Dictionary<int, CLadderPoint> m_dicLadderPoint = new Dictionary<int, CLadderPoint>();
    //赛季奖励
    private Dictionary<int, CLadderSeasonAwards> m_dicLadderSeasonAwards = new Dictionary<int, CLadderSeasonAwards>();

    //天梯称号
    private Dictionary<int, CLadderRing> m_dicLadderRing = new Dictionary<int, CLadderRing>();
    //跨服各项玩法列表
    private Dictionary<int, CCrossworldGame> m_crossWorldDic = new Dictionary<int, CCrossworldGame>();
    //其他属性
    private Dictionary<int, CCrossworldGlobal> m_crossworldGlobal = new Dictionary<int, CCrossworldGlobal>();
    //砖块的奖励列表
    private Dictionary<int, CBrickReward> m_brickrewardDic = new Dictionary<int, CBrickReward>();
    /// <summary>
    /// Does nothing, so every dictionary stays empty until F_InitConfigInfo runs.
    /// </summary>
    public CCrossServerConfigDB()  
    {

    }

    override public void F_InitConfigInfo()
    {
        InitNpcInfo();
    }

    override public void F_UnLoadNoUseConfigInfo()
    {
        m_dicSeasonAwards.Clear();
    }

    /// <summary>
    /// Each assignment replaces the field's dictionary with the one returned by CfgManager, so a
    /// reference obtained before init still points at the earlier empty map.
    /// </summary>
    private void InitNpcInfo()
    {
        // Season awards are the only table keyed by string, so F_GetSeasonAwards must be called
        // with that string key.
        m_dicSeasonAwards = CfgManager.GetInstance().getAllCfgItems<string, CSeasonAwards>(CSeasonAwards.TableName);
        m_dictask = CfgManager.GetInstance().getAllCfgItems<int, CLadderTask>(CLadderTask.TableName);

        m_dicLadderRank = CfgManager.GetInstance().getAllCfgItems<int, CLadderRank>(CLadderRank.TableName);
        m_dicLadderConfig = CfgManager.GetInstance().getAllCfgItems<int, CLadderconfig>(CLadderconfig.TableName);
        m_dicLadderPoint = CfgManager.GetInstance().getAllCfgItems<int, CLadderPoint>(CLadderPoint.TableName);
        m_dicLadderSeasonAwards = CfgManager.GetInstance().getAllCfgItems<int, CLadderSeasonAwards>(CLadderSeasonAwards.TableName);
        m_dicLadderRing = CfgManager.GetInstance().getAllCfgItems<int, CLadderRing>(CLadderRing.TableName);
        m_crossWorldDic = CfgManager.GetInstance().getAllCfgItems<int, CCrossworldGame>(CCrossworldGame.TableName);
        m_crossworldGlobal = CfgManager.GetInstance().getAllCfgItems<int, CCrossworldGlobal>(CCrossworldGlobal.TableName);
        m_brickrewardDic = CfgManager.GetInstance().getAllCfgItems<int, CBrickReward>(CBrickReward.TableName);
    }

    public CBrickReward F_GetBrickReward(int pId)
    {
        // When the field holds null, this returns null instead of throwing; the crossworld game
        // and ladder getters do not check for this.
        if (m_brickrewardDic == null)
        {
            return null;
        }
        if (m_brickrewardDic.ContainsKey(pId))
        {
            return m_brickrewardDic[pId];
        }
        else
        {
            return null;
        }
    }
    public CCrossworldGlobal F_GetCrossGlobalInfo(int pId)
    {
        if (m_crossworldGlobal == null)
        {
            return null;
        }
        if (m_crossworldGlobal.ContainsKey(pId))
        {
            return m_crossworldGlobal[pId];
        }
        else
        {
            return null;
        }
    }

    public CCrossworldGame F_GetCrossWorldInfo(int pId)
    {
        if (m_crossWorldDic.ContainsKey(pId))
        {
            return m_crossWorldDic[pId];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns null for a missing key.
    /// </summary>
    public CLadderconfig getLadderconfig(int key)
    {
        return m_dicLadderConfig.ContainsKey(key) ? m_dicLadderConfig[key] : null;
    }

    /// <summary>
    /// Returns the first rank, in dictionary enumeration order, whose inclusive band
    /// q_rank_min..q_rank_max contains sc, or null when no band matches. With bands 0-999 and
    /// 1000-1999, a score of 999 picks the first and 1000 the second.
    /// </summary>
    public CLadderRank getRankbySc(int sc)
    {
        foreach (var item in m_dicLadderRank)
        {
            if (sc >= item.Value.q_rank_min && sc <= item.Value.q_rank_max)
            {
                return item.Value;
            }
        }

        return null;
    }

    public CSeasonAwards F_GetSeasonAwards(string pKey)
    {
        if (!m_dicSeasonAwards.ContainsKey(pKey))
        {
            return null;
        }
        return m_dicSeasonAwards[pKey];
    }

    public CLadderTask getCLadderTask(int pid)
    {
        return m_dictask.ContainsKey(pid) ? m_dictask[pid] : null;
    }
    public CLadderRank F_GetCLadderRankInfo(int pid)
    {
        return m_dicLadderRank.ContainsKey(pid) ? m_dicLadderRank[pid] : null;
    }

    //根据获得积分判断段位
    public CLadderRank F_GetCLadderRankInfoByNum(int hasNum)
    {
        // Gives the same result as getRankbySc for the same number; a value below every q_rank_min
        // or above every q_rank_max yields null.
        foreach (var item in m_dicLadderRank.Values)
        {
            if (item.q_rank_min <= hasNum && hasNum <= item.q_rank_max)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据赛季，查询赛季奖励
    /// </summary>
    /// <param name="seasonId"></param>
    /// <returns></returns>
    public List<CLadderSeasonAwards> GetRewardsBySeason(int seasonId)
    {
        // Always returns a new list, empty when no record has this q_season_id, so callers need no
        // null check; order follows dictionary enumeration.
        List<CLadderSeasonAwards> lsResult = new List<CLadderSeasonAwards>();
        foreach (var item in m_dicLadderSeasonAwards.Values)
        {
            if (item.q_season_id == seasonId)
            {
                lsResult.Add(item);
            }
        }
        return lsResult;
    }

    /// <summary>
    /// 根据赛季，获得各个资格的积分
    /// </summary>
    /// <param name="seasonId"></param>
    /// <returns></returns>
    public List<CLadderPoint> GetLadderPointsBySeason(int seasonId)
    {
        // Same filtering as GetRewardsBySeason, applied to the point table.
        List<CLadderPoint> lsResult = new List<CLadderPoint>();
        foreach (var item in m_dicLadderPoint.Values)
        {
            if (item.q_season_id == seasonId)
            {
                lsResult.Add(item);
            }
        }
        return lsResult;
    }

    public CLadderRing GetLadderRing(int id)
    {
        if (m_dicLadderRing.ContainsKey(id))
            return m_dicLadderRing[id];
        else
        {
            // A missing ring id is logged before null is returned, so unconfigured ids show up in
            // the debug log.
            Debuger.Log("没有配置q_ladder_ring的id:"+id);
            return null;
        }
    }

    public Dictionary<int, CCrossworldGame> F_GetCrossWorldDic()
    {
        // Returns the cached dictionary itself, not a copy, so a caller's changes to it change
        // what F_GetCrossWorldInfo sees.
        return m_crossWorldDic;
    }
}
