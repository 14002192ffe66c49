/*
 * Loads guild-related tables (banner levels, banner store, banner research, banner boss and red
 * packets) from CfgManager on initialization. From them it derives the banner level at which each
 * guild feature opens and the set of research types present. Getters serve rows by key and return
 * null on a miss, while question rows are loaded only on first request. F_GetRedPacketChargeList
 * filters and sorts red packets, and the fixed player-send type is reused as a red packet ID.
 * Unloading clears the eagerly loaded tables and the research type list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MU.Base.DB;

public class CGuildConfigDB : ConfigBase
{
    Dictionary<string, MU.Data.Config.CBannerStore> m_BannerStoreList = new Dictionary<string, MU.Data.Config.CBannerStore>();
    Dictionary<int, MU.Data.Config.CGuildbanner> m_GuildBannerList = new Dictionary<int, MU.Data.Config.CGuildbanner>();

    Dictionary<int, MU.Data.Config.CBannerTec> m_BannerTecList = new Dictionary<int, MU.Data.Config.CBannerTec>();
    /// <summary>
    /// Distinct q_type values from the research table, filled during initialization and read by
    /// F_BannerTecTypeOpen.
    /// </summary>
    List<int> m_BannerTecTypeList = new List<int>();
    /// <summary>
    /// 帮派商店开启等级
    /// </summary>
    int m_ShopOpenLevel;
    //帮派boss开启等级
    int m_BossOpenLevel;
    //帮派研究开启等级
    int m_StudyOpenLevel;
    //帮派地图战开启等级
    int m_FortressOpenLevel;

    Dictionary<int, MU.Data.Config.CBannerBoss> m_BannerBossList = new Dictionary<int, MU.Data.Config.CBannerBoss>();

    /// <summary>
    /// F_InitConfigInfo does not fill this table; F_GetQuestionInfo loads it on first use.
    /// </summary>
    Dictionary<int, MU.Data.Config.CBannerQuestion> m_Questions = new Dictionary<int, MU.Data.Config.CBannerQuestion>();

    Dictionary<int, MU.Data.Config.CRedPacket> m_RedPackets = new Dictionary<int, MU.Data.Config.CRedPacket>();
    
    public CGuildConfigDB()
    {

    }

    public override void F_InitConfigInfo()
    {
        m_BannerStoreList = CfgManager.GetInstance().getAllCfgItems<string, MU.Data.Config.CBannerStore>(MU.Data.Config.CBannerStore.TableName);
        m_GuildBannerList = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CGuildbanner>(MU.Data.Config.CGuildbanner.TableName);
        m_BannerTecList = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CBannerTec>(MU.Data.Config.CBannerTec.TableName);
        m_BannerBossList = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CBannerBoss>(MU.Data.Config.CBannerBoss.TableName);
        m_RedPackets = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CRedPacket>(MU.Data.Config.CRedPacket.TableName);
        //对一些数据做特殊处理
        m_ShopOpenLevel =-1;
        m_BossOpenLevel = -1;
        m_StudyOpenLevel = -1;
        m_FortressOpenLevel = -1;
        // Each feature takes the guildbannerlv of the first row, in dictionary enumeration order,
        // whose open flag is positive, and later rows cannot change it. Example: rows enumerated
        // as level 1 (shop 0), level 2 (shop 1) and level 3 (shop 1) give a shop level of 2. A
        // feature that no row enables keeps -1.
        foreach (MU.Data.Config.CGuildbanner item in m_GuildBannerList.Values)
        {
            if (m_ShopOpenLevel == -1 && item.q_shop_open > 0)
            {
                m_ShopOpenLevel = item.guildbannerlv;
            }
            if (m_BossOpenLevel == -1 && item.q_boss_open > 0)
            {
                m_BossOpenLevel = item.guildbannerlv;
            }
            if (m_StudyOpenLevel == -1 && item.q_tec_open > 0)
            {
                m_StudyOpenLevel = item.guildbannerlv;
            }
            if (m_FortressOpenLevel == -1 && item.q_fortress_open > 0)
            {
                m_FortressOpenLevel = item.guildbannerlv;
            }
        }

        // The Contains check keeps the list free of duplicates, so types that are already listed
        // are skipped.
        foreach (MU.Data.Config.CBannerTec item in m_BannerTecList.Values)
        {
            if (!m_BannerTecTypeList.Contains(item.q_type))
            {
                m_BannerTecTypeList.Add(item.q_type);
            }
        }


    }

  

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_BannerStoreList.Clear();
        m_GuildBannerList.Clear();
        m_BannerTecList.Clear();
        m_BannerTecTypeList.Clear();
        m_BannerBossList.Clear();

        m_RedPackets.Clear();
    }

    /// <summary>
    /// 玩家发送的红包类型
    /// </summary>
    public int V_PlayerSendType
    {
        get
        {
            // F_GetPlayerSendCRedPacket uses this constant as a red packet ID.
            return 999;
        }
    }

    /// <summary>
    /// 点击将军令图标打开的红包类型
    /// </summary>
    public int V_SpringRedPackType
    {
        get
        {
            return 37;
        }
    }

    /// <summary>
    /// 获取帮派商店开启等级
    /// </summary>
    /// <returns></returns>
    public int F_GetShopOpenLevel()
    {
        // Returns -1 when no banner row has a positive shop flag; before initialization the field
        // still holds its default of 0.
        return m_ShopOpenLevel;
    }
    /// <summary>
    /// 获取帮派boss开启等级
    /// </summary>
    /// <returns></returns>
    public int F_GetBossOpenLevel()
    {
        return m_BossOpenLevel;
    }
    /// <summary>
    /// 获取帮派研究开启等级
    /// </summary>
    /// <returns></returns>
    public int F_GetStudyOpenLevel()
    {
        return m_StudyOpenLevel;
    }
    /// <summary>
    /// 获取帮派地图战开启等级
    /// </summary>
    /// <returns></returns>
    public int F_GetFortressOpenLevel()
    {
        return m_FortressOpenLevel;
    }



    public MU.Data.Config.CGuildbanner F_GetGuildbannerByLevel(int iLevel)
    {
        if (m_GuildBannerList.ContainsKey(iLevel))
        {
            return m_GuildBannerList[iLevel];
        }
        return null;
    }

    public MU.Data.Config.CBannerTec F_GetBannerTecById(int iId)
    {
        if (m_BannerTecList.ContainsKey(iId))
        {
            return m_BannerTecList[iId];
        }
        return null;
    }

    public bool F_BannerTecTypeOpen(MU.Define.GuildStudyType st)
    {
        // A type counts as open only if some research row has it as q_type; the list is empty
        // before initialization and after unloading.
        if (m_BannerTecTypeList != null)
        {
            if (m_BannerTecTypeList.Contains((int)st))
            {
                return true;
            }
        }
       
        return false;
    }

    public MU.Data.Config.CBannerStore F_GetCBannerStoreById(string iId)
    {
        if (m_BannerStoreList.ContainsKey(iId))
        {
            return m_BannerStoreList[iId];
        }
        return null;
    }

    public MU.Data.Config.CBannerBoss F_GetCBannerBossById(int ilevel)
    {
        if (m_BannerBossList.ContainsKey(ilevel))
        {
            return m_BannerBossList[ilevel];
        }
        return null;
    }


    public MU.Data.Config.CBannerQuestion F_GetQuestionInfo(int id)
    {
        // The question table is fetched only while the cache is empty, so the first call pays for
        // the load; if the table itself has no rows, every call fetches it again.
        if (m_Questions.Count < 1)
        {
            m_Questions = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CBannerQuestion>(MU.Data.Config.CBannerQuestion.TableName);
        }
        if (m_Questions.ContainsKey(id))
        {
            return m_Questions[id];
        }
        return null;
    }

    public MU.Data.Config.CRedPacket F_GetCRedPacketById(int iId)
    {
        if (m_RedPackets.ContainsKey(iId))
        {
            return m_RedPackets[iId];
        }
        return null;
    }

    /// <summary>
    /// 获取充值红包列表
    /// </summary>
    /// <returns></returns>
    public List<MU.Data.Config.CRedPacket> F_GetRedPacketChargeList()
    {
        List<MU.Data.Config.CRedPacket> retList = new List<MU.Data.Config.CRedPacket>();
        Dictionary<int, MU.Data.Config.CRedPacket>.Enumerator rp = m_RedPackets.GetEnumerator();
        while (rp.MoveNext())
        {
            MU.Data.Config.CRedPacket info = rp.Current.Value;
            if (info != null)
            {
                // Only red packets whose q_get_type equals 2 are kept, and null values are
                // skipped.
                if (info.q_get_type == 2)
                {
                    retList.Add(info);
                }
            }
        }
        rp.Dispose();

        // Sorts ascending by q_get_value, with ties broken by ascending q_id: (value 6, id 3),
        // (value 30, id 2) and (value 6, id 1) sort to ids 1, 3, 2.
        retList.Sort((a, b) =>
        {
            if (a.q_get_value != b.q_get_value)
            {
                return a.q_get_value - b.q_get_value;
            }

            return a.q_id - b.q_id;
        });
        return retList;
    }

    /// <summary>
    /// 发红包
    /// </summary>
    /// <returns></returns>
    public MU.Data.Config.CRedPacket F_GetPlayerSendCRedPacket()
    {
        // Null if the red packet table has no row with that ID.
        return F_GetCRedPacketById(this.V_PlayerSendType);
    }
}
