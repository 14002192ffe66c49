/*
 * Holds the titans war configuration tables and answers lookups over ranks, season awards and
 * points, tasks, strength titles and broadcasts. F_InitConfigInfo loads each table from CfgManager
 * as a whole dictionary, and F_UnLoadNoUseConfigInfo empties them. Several other values come from
 * numbered cross-server global entries read through DBMgr. These are parsed lazily on first query
 * and cached, with an empty list, a null list or a zero meaning not read yet. The title helpers
 * depend on the smallest and largest strength q_id, which are computed once during init, so the
 * strength table must be loaded before they are used.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;
using MU.Manager;

public class CTitansWarConfigDB : ConfigBase
{
    /// <summary>
    /// Smallest and largest q_id in the strength table, set by GetMiniMaxTitle during init; on an
    /// empty table they stay int.MaxValue and -1, and unload sets both to zero.
    /// </summary>
    private int m_MiniHonorTitle;
    private int m_MaxHonorTitle;
    private Dictionary<int, CTitansSeasonAwards> m_dicSeasonAwards = new Dictionary<int, CTitansSeasonAwards>();
    private Dictionary<int, CTitansTask> m_dictask = new Dictionary<int, CTitansTask>();
    private Dictionary<int, CTitansRank> m_dicRank = new Dictionary<int, CTitansRank>();
    private Dictionary<int, CTitansPoint> m_dicPoint = new Dictionary<int, CTitansPoint>();
    private Dictionary<int, CTitansStrength> m_dicStrength = new Dictionary<int, CTitansStrength>();
    private Dictionary<int, CTitansBroadcast> m_dicBroadcast = new Dictionary<int, CTitansBroadcast>();

    /// <summary>
    /// Filled on the first F_IsTrackTargetSkill call from global entry 101, and emptied on unload
    /// so the next call reads it again.
    /// </summary>
    private List<int> m_TrackSkillIds = new List<int>();//需要被跟踪的技能Ids
    /// <summary>
    /// Crystal and defence tower type ids parsed from global entry 90 by InitCrystalDefTowerList;
    /// an empty list is what triggers the parse.
    /// </summary>
    private List<int> m_CrystalList = new List<int>();
    private List<int> m_DefTowerList = new List<int>();

    /// <summary>
    /// Block ids per camp from global entry 102; null means not parsed yet, and InitCampBlocks
    /// always builds both lists together.
    /// </summary>
    private List<int> m_CampOneBlocks;
    private List<int> m_CampTwoBlocks;
    /// <summary>
    /// Cached distance from global entry 108; zero means not read yet, see F_GetBossSelectDis.
    /// </summary>
    private int m_SelectBossDis;
	#region 重写父类的函数
	public CTitansWarConfigDB()
	{

	}

    public override void F_InitConfigInfo()
    {
		InitConfigInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        // Setting the camp lists to null and m_SelectBossDis to zero makes the next query read
        // them again from the global entries.
        m_MiniHonorTitle = 0;
        m_MaxHonorTitle = 0;
		m_dicSeasonAwards.Clear();
        m_dicPoint.Clear();
        m_dictask.Clear ();
		m_dicRank.Clear ();
        m_dicStrength.Clear();
        m_dicBroadcast.Clear();
        m_TrackSkillIds.Clear();
        m_CampOneBlocks = null;
        m_CampTwoBlocks = null;
        m_SelectBossDis = 0;
    }
	#endregion
    

    /// <summary>
    /// 初始化成员数据
    /// </summary>
    private void InitConfigInfo()
    {
		// The dictionaries returned by CfgManager replace the current ones rather than being
		// merged into them.
		m_dicSeasonAwards = CfgManager.GetInstance().getAllCfgItems<int, CTitansSeasonAwards>(CTitansSeasonAwards.TableName);
        m_dictask = CfgManager.GetInstance().getAllCfgItems<int, CTitansTask>(CTitansTask.TableName);
        m_dicRank = CfgManager.GetInstance().getAllCfgItems<int, CTitansRank>(CTitansRank.TableName);
        m_dicPoint = CfgManager.GetInstance().getAllCfgItems<int, CTitansPoint>(CTitansPoint.TableName);
        m_dicStrength = CfgManager.GetInstance().getAllCfgItems<int, CTitansStrength>(CTitansStrength.TableName);
        m_dicBroadcast = CfgManager.GetInstance().getAllCfgItems<int, CTitansBroadcast>(CTitansBroadcast.TableName);
        // Must run after m_dicStrength is assigned above, since the title bounds are scanned from
        // it.
        GetMiniMaxTitle(out m_MiniHonorTitle, out m_MaxHonorTitle);
        // Null forces InitCampBlocks to parse the camp blocks again on the next query.
        m_CampOneBlocks = null;
        m_CampTwoBlocks = null;
    }

    #region 读取ConfigItem
    public CTitansTask getTask(int pid)
    {
        // Returns null when pid is not a task key.
        return m_dictask.ContainsKey(pid) ? m_dictask[pid] : null;
    }

	public CTitansRank F_GetRankInfo(int pid)
	{
		return m_dicRank.ContainsKey(pid) ? m_dicRank[pid] : null;
	}

    public CTitansRank F_GetRankInfoByNum(int hasNum)
    {
        // Returns the first rank, in dictionary enumeration order, whose inclusive score range
        // holds hasNum. For example, with ranges 0-99 and 100-199, a score of 100 matches the
        // second. Returns null when no range matches.
        foreach (var sub in m_dicRank.Values)
        {
            if (sub.q_score_min <= hasNum && hasNum <= sub.q_score_max)
            {
                return sub;
            }
        }
        return null;
    }

    /// <summary>
    /// 得到 某一期的 奖励
    /// </summary>
    /// <param name="seasonId"></param>
    /// <returns></returns>
    public List<CTitansSeasonAwards> GetRewardsBySeason(int seasonId)
    {
        // A new list is built on each call by scanning every award row; it is empty when the
        // season has no rows.
        List<CTitansSeasonAwards> list = new List<CTitansSeasonAwards>();
        foreach (var sub in m_dicSeasonAwards.Values)
        {
            if (sub.q_season_id == seasonId)
            {
                list.Add(sub);
            }
        }
        return list;
    }

    

    /// <summary>
    /// 得到 某一期的 积分榜
    /// </summary>
    /// <param name="seasonId"></param>
    /// <returns></returns>
    public List<CTitansPoint> GetPointsBySeason(int seasonId)
    {
        // Same scan as GetRewardsBySeason, over the point table.
        List<CTitansPoint> list = new List<CTitansPoint>();
        foreach (var sub in m_dicPoint.Values)
        {
            if (sub.q_season_id == seasonId)
            {
                list.Add(sub);
            }
        }
        return list;
    }

    /// <summary>
    /// 出怪点的副本id
    /// </summary>
    /// <returns></returns>
    public int F_GetTitansWarDungeon()
    {
        // Read directly from cross-server global entry 88 on every call, with no caching.
        return DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(88).q_int_value;
    }

    public int F_GetBossSelectDis()
    {
        // Zero marks the value as unread. It defaults to 10 when entry 108 is missing, so a
        // configured value of zero is read again on every call.
        if (m_SelectBossDis == 0)
        {
            m_SelectBossDis = 10;
            var global = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(108);
            if (global != null)
            {
                m_SelectBossDis = global.q_int_value;
            }
        }
        return m_SelectBossDis;
    }

    /// <summary>
    /// Scans every strength row for the smallest and largest q_id; for example, ids 3, 1 and 5 give
    /// 1 and 5.
    /// </summary>
    private void GetMiniMaxTitle(out int miniTitle, out int maxTitle)
    {
        miniTitle = int.MaxValue;
        maxTitle = -1;
        foreach( var config in m_dicStrength)
        {
            int id = config.Value.q_id;
            if (id < miniTitle)
            {
                miniTitle = id;
            }
            if (id > maxTitle)
            {
                maxTitle = id;
            }
        }
    }

    /// <summary>
    /// 是否是最大的荣誉称号
    /// </summary>
    /// <param name="iTitle"></param>
    /// <returns></returns>
    public bool F_GetIsMaxHonorTitle(int iTitle)
    {
        return iTitle == m_MaxHonorTitle;
    }

    /// <summary>
    /// 是否是最小的荣誉称号
    /// </summary>
    /// <param name="iTitle"></param>
    /// <returns></returns>
    public bool F_GetIsMiniHonorTitle(int iTitle)
    {
        return iTitle == m_MiniHonorTitle;
    }

    /// <summary>
    /// 升级到下一级，需要的战区积分。如果已经是最高级，则返回int.MaxValue
    /// </summary>
    /// <param name="iTitle"></param>
    /// <returns></returns>
    public int F_GetTitleLvUpNeedExp(int iTitle)
    {
        // Example with strength ids 1 to 5: title 5 returns int.MaxValue, title 2 returns row 2's
        // q_point, and an unknown title 9 falls back to row 1's q_point.
        if (iTitle == m_MaxHonorTitle)
        {
            return int.MaxValue;//已到达最高级
        }
        if (m_dicStrength.ContainsKey(iTitle))
        {
            return m_dicStrength[iTitle].q_point;
        }
        return m_dicStrength[m_MiniHonorTitle].q_point;
    }

    /// <summary>
    /// Adds up the q_point of strength rows in dictionary enumeration order, stopping at the first
    /// row whose q_id is not below iTitle. The sum covers every lower title only when rows
    /// enumerate by ascending id. For example, rows 1, 2 and 3 with 100, 200 and 300 points and
    /// iTitle 3 give 300.
    /// </summary>
    public int GetAccumulatePoints(int iTitle)
    {
        int accum = 0;
        foreach (var config in m_dicStrength)
        {
            int id = config.Value.q_id;
            if (id < iTitle)
            {
                accum = accum + config.Value.q_point;
            }
            else
            {
                break;
            }
        }

        return accum;
    }

    public CTitansStrength F_GetStrength(int iTitle)
    {
        if (m_dicStrength.ContainsKey(iTitle))
        {
            return m_dicStrength[iTitle];
        }
        return null;
    }

    /// <summary>
    /// An unknown title falls back to the icon of the smallest title.
    /// </summary>
    public string F_GetHonorTitleIcon(int iTitle)
    {
        if (m_dicStrength.ContainsKey(iTitle))
        {
            return m_dicStrength[iTitle].q_icon;
        }
        return m_dicStrength [m_MiniHonorTitle].q_icon;
    }

    public CTitansBroadcast F_GetBroadcast(int iId)
    {
        if (m_dicBroadcast.ContainsKey(iId))
        {
            return m_dicBroadcast[iId];
        }
        return null;
    }
    #endregion

    #region 水晶与防御塔
    /// <summary>
    /// Parses the ';'-separated groups of entry 90 as crystal_tower_tower. The first number goes to
    /// m_CrystalList and the next two go to m_DefTowerList, and groups with fewer than three parts
    /// are skipped. For example, 5_6_7;8_9_10 gives crystals 5 and 8 and towers 6, 7, 9 and 10.
    /// </summary>
    private void InitCrystalDefTowerList()
    {
        var global = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(90);
        string[] towerTypes = global.q_string_value.Split(';');
        for (int i = 0; i < towerTypes.Length; ++i)
        {
            string[] group = towerTypes[i].Split('_');
            if (group.Length >= 3)
            {
                m_CrystalList.Add(int.Parse(group[0]));
                m_DefTowerList.Add(int.Parse(group[1]));
                m_DefTowerList.Add(int.Parse(group[2]));
            }
        }
    }

    public bool F_IsCrystalInTitans(int typeId)
    {
        // One parse fills both lists, so it runs whenever the list being queried is still empty.
        if(m_CrystalList.Count == 0)
        {
            InitCrystalDefTowerList();
        }
        return m_CrystalList.Contains(typeId);
    }
    public bool F_IsDefTowerInTitans(int typeId)
    {
        if (m_DefTowerList.Count == 0)
        {
            InitCrystalDefTowerList();
        }
        return m_DefTowerList.Contains(typeId);
    }
    #endregion

    /// <summary>
    /// 是否是被关注的技能：可能在战区混战中关注，别的地方还有用，所以不要做处理。
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool F_IsTrackTargetSkill(int skillId)
    {
        // An empty list means not loaded. When entry 101 is missing, the call returns false
        // without caching anything, so later calls try again.
        if(m_TrackSkillIds.Count == 0)
        {
            var global = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(101);
            if (global == null)
            {
                return false;
            }
            string[] trackSkill = global.q_string_value.Split(';');
            for (int i = 0; i < trackSkill.Length; ++i)
            {
                // Each ';'-separated piece must be an integer, since int.Parse throws on anything
                // else, including an empty piece.
                int sid = int.Parse(trackSkill[i]);
                m_TrackSkillIds.Add(sid);
            }
        }
        return m_TrackSkillIds.Contains(skillId);
    }

    /// <summary>
    /// Entry 102 holds ';'-separated groups of the form camp_block_block. Groups whose camp is not
    /// 1 or 2, or that have no block, are skipped. For example, 1_10_11;2_20;3_30 gives camp one 10
    /// and 11 and camp two 20.
    /// </summary>
    private void InitCampBlocks()
    {
        // Once built, the lists are kept until unload or init resets them to null, even if they
        // are empty because entry 102 was missing.
        if (m_CampOneBlocks != null)
        {
            return;
        }
        m_CampOneBlocks = new List<int>();
        m_CampTwoBlocks = new List<int>();
        var global = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(102);
        if (global != null)
        {
            string[] blocks = global.q_string_value.Split(';');
            for(int i = 0; i < blocks.Length; ++i)
            {
                string[] info = blocks[i].Split('_');
                if(info.Length < 2)
                {
                    continue;
                }
                int camp = int.Parse(info[0]);
                if(camp != 1 && camp != 2)
                {
                    continue;
                }
                var campBolcks = camp == 1 ? m_CampOneBlocks : m_CampTwoBlocks;
                for (int bi = 1; bi < info.Length; ++bi)
                {
                    int bid = int.Parse(info[bi]);
                    campBolcks.Add(bid);
                }
            }
        }
    }
    /// <summary>
    /// 是否是阵营障碍物
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool F_IsCampBlocks(int id)
    {
        // Builds the camp lists on first use; an id found in either camp counts.
        InitCampBlocks();
        if (m_CampOneBlocks.Contains(id))
        {
            return true;
        }
        if (m_CampTwoBlocks.Contains(id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the cached list itself, so changes made by the caller persist; camps other than 1
    /// and 2 give null.
    /// </summary>
    public List< int> F_GetMyCampBlocks(int camp)
    {
        InitCampBlocks();

        if (camp == 1)
        {
            return m_CampOneBlocks;
        }
        if( camp == 2)
        {
            return m_CampTwoBlocks;
        }
        return null;
    }

}
