/*
 * Client-side state for a guild boss challenge: boss info and current HP from the server,
 * configured item and reward lists, five configured slot times, and the outcome of a finished
 * challenge. F_Init fills the boss, item, reward and slot data from the server message and several
 * config tables. F_DungeonOver records the result and then either opens the result window or
 * raises a guild model event. F_Clear returns most fields to their starting values. The item list
 * keeps its bag counts current by re-reading them on every access.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Data.Config;
using MU.Manager;
using MU.Data.Net;
using MU.Entity;
using MU.Define;

namespace MU.Base.Guild
{
    public class GuildBoss
    {
        private int m_UpFood;
        private int m_MonsterId;
        /// <summary>
        /// F_Clear restores this same starting value, and F_Init replaces it with the HP from the
        /// server message.
        /// </summary>
        private long m_iCurBlood = 1000;
        ResBannerBossInfoMessage m_BossInfo;
        CMonster m_BossMonster;
        CBannerBoss m_BannerBoss;

        List<ItemInfo> m_ItemList = new List<ItemInfo>();
        List<ItemInfo> m_RewardList = new List<ItemInfo>();
        string m_AssessText = string.Empty;

        private long m_DareStartTime = 0;
        private bool m_bDareSuccess = false;
        private int m_DareBackWeed = 0;
        private int m_iDareCountdown = 0;
        private int m_DareTime = 0;
        private int m_DareRank = 0;
        private bool m_KillMonster = false;
        private List<ItemInfo> m_DareItemList;
        private bool m_bStartMark = true;
        private bool m_bDareMark = true;

        /// <summary>
        /// Filled from q_client_judge in F_Init, one field for each slot number 1 to 5; -1 means
        /// that slot had no entry.
        /// </summary>
        private int m_q_s_time = 0;
        private int m_q_a_time = 0;
        private int m_q_b_time = 0;
        private int m_q_c_time = 0;
        private int m_q_d_time = 0;

        public long V_CurBlood
        {
            get { return m_iCurBlood; }
            set { m_iCurBlood = value; }
        }

        public ResBannerBossInfoMessage V_Info
        {
            get { return m_BossInfo; }
        }

        public int V_UpFood
        {
            get { return m_UpFood; }
        }

        public CMonster V_BossMonster 
        {
            get { return m_BossMonster; }
        }

        public string V_BossName
        {
            get 
            {
                if (m_BossInfo != null)
                {
                    return m_BossInfo.bossName;
                }
                return string.Empty;
            }
        }

        public List<ItemInfo> V_ItemList
        {
            get 
            {
                // Counts are re-read from the bag on each access, which updates the stored
                // ItemInfo objects in place.
                for (int i = 0; i < m_ItemList.Count; i++)
                {
                    m_ItemList[i].num = Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_ItemList[i].itemModelId);
                }
                return m_ItemList; 
            }
        }

        public CBannerBoss V_BannerBoss
        {
            get { return m_BannerBoss; }
        }

        public List<ItemInfo> V_RewardList { get { return m_RewardList; } }

        public string V_AssessText { get { return m_AssessText; } }

        public long V_DareStartTime
        {
            get { return m_DareStartTime; }
            set { m_DareStartTime = value; }
        }

        public bool V_bDareSuccess { get { return m_bDareSuccess; } }
        public int V_DareRank { get { return m_DareRank; } }
        public int V_DareBackWeed { get { return m_DareBackWeed; } }
        public int V_DareCountdown
        {
            get { return m_iDareCountdown; }
            set { m_iDareCountdown = value; }
        }
        public List<ItemInfo> V_DareItemList { get { return m_DareItemList; } }
        public int V_DareTime
        {
            get { return m_DareTime; }
            set { m_DareTime = value; }
        }

        public bool V_KillMonster { get { return m_KillMonster; } }

        public bool V_StartMark
        {
            get { return m_bStartMark; }
            set { m_bStartMark = value; }
        }
        public bool V_DareMark
        {
            get { return m_bDareMark; }
            set { m_bDareMark = value; }
        }

        public int V_q_s_time
        {
            get { return m_q_s_time; }
        }
        public int V_q_a_time
        {
            get { return m_q_a_time; }
        }
        public int V_q_b_time
        {
            get { return m_q_b_time; }
        }
        public int V_q_c_time
        {
            get { return m_q_c_time; }
        }
        public int V_q_d_time
        {
            get { return m_q_d_time; }
        }

        public void F_Init(ResBannerBossInfoMessage BossInfo)
        {
            m_BossInfo = BossInfo;
            m_iCurBlood = m_BossInfo.currentBossHp;
            CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(570);
            m_UpFood = global.q_int_value;
            m_MonsterId = BossInfo.monsterModelId;
            m_BossMonster = DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(m_MonsterId);
            m_ItemList.Clear();
            global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(508);
            string sItems = global.q_string_value;
            // The config string lists item model ids separated by '_'; each becomes an entry with
            // the current bag count, and int.Parse throws on a non-numeric entry.
            string[] abc = sItems.Split('_');
            for (int i = 0; i < abc.Length; i++)
            {
                ItemInfo info = new ItemInfo();
                info.itemId = 0;
                info.isBind = 0;
                info.itemModelId = int.Parse(abc[i]);
                info.num = Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(info.itemModelId);
                m_ItemList.Add(info);
            }

            // The banner boss row is chosen by the message's worldLv; when no row exists, the
            // reward list, assess text and slot times keep their earlier values.
            m_BannerBoss = DBMgr.GetInstance().V_GuildConfigDB.F_GetCBannerBossById(BossInfo.worldLv);
            if (m_BannerBoss != null)
            {
                // The reward list is rebuilt only when a row exists; a null or empty parse result
                // leaves it empty.
                ItemInfo[] rewardinfos = UI.Guild.GuildStrParser.F_GetItemList(m_BannerBoss.q_drop_show);
                m_RewardList.Clear();
                if (rewardinfos != null && rewardinfos.Length > 0)
                {
                    for (int i = 0; i < rewardinfos.Length; i++)
                    {
                        m_RewardList.Add(rewardinfos[i]);
                    }
                }
                m_AssessText = m_BannerBoss.q_evaluate_desc;

	        // All five slots start at -1, so a slot missing from q_client_judge stays -1.
	        m_q_s_time = -1;
	        m_q_a_time = -1;
	        m_q_b_time = -1;
	        m_q_c_time = -1;
	        m_q_d_time = -1;

                // Each ';' entry has the form value_slot: the second field picks the slot (1 to 5)
                // and the first is stored. E.g. "30_1;60_2" sets m_q_s_time to 30 and m_q_a_time
                // to 60, and other slot numbers are ignored.
                string[] rankTime = m_BannerBoss.q_client_judge.Split(';');
	        for(int i=0; i<rankTime.Length; i++)
	        {
		        string[] timeAndRank = rankTime[i].Split('_');
		        int time = int.Parse(timeAndRank[1]);
		        int rank = int.Parse(timeAndRank[0]);
		        if( time == 1 )
			        m_q_s_time = rank;
		        else if( time == 2 )
			        m_q_a_time = rank;
		        else if( time == 3 )
			        m_q_b_time = rank;
		        else if( time == 4 )
			        m_q_c_time = rank;
		        else if( time == 5 )
			        m_q_d_time = rank;
	        }
            }

            // Each init starts a fresh challenge: the dare mark is set and the kill flag is
            // cleared.
            m_bDareMark = true;
            m_KillMonster = false;
        }

        public void F_DungeonOver(ResGuildStatusMessage msg)
        {
            // Only status 1 counts as success, and the kill flag follows it.
            m_bDareSuccess = msg.status == 1 ? true : false;
            m_DareItemList = msg.rewardItems;
            m_DareBackWeed = msg.gFeed;
            m_DareTime = msg.costTime;
            m_DareRank = msg.gRanking;
            // A zero start time marks that no challenge is running.
            m_DareStartTime = 0;
            m_KillMonster = m_bDareSuccess;
            m_bDareMark = true;
             
            // A failed challenge opens the GuildBossOver window; a successful one raises
            // GuildBoosOver on the guild model instead.
            if (!m_bDareSuccess)
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.GuildBossOver);
            }
            else
            {
                MU.Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildBoosOver);
            }
        }

        public void F_Clear()
        {
            m_BossInfo = null;
            m_UpFood = 0;
            m_MonsterId = 0;
            m_BossMonster = null;
            m_BannerBoss = null;
            // Restores the same starting HP as the field initializer.
            m_iCurBlood = 1000;

            m_ItemList.Clear();
            m_RewardList.Clear();
            m_DareStartTime = 0;
            m_bDareSuccess = false;
            m_DareBackWeed = 0;
            m_iDareCountdown = 0;
            m_DareTime = 0;
            m_DareRank = 0;
            m_KillMonster = false;
            // The start and dare marks and the five slot times are left as they are; F_Init sets
            // the dare mark and slot times again.
            m_DareItemList = null;
        }
    }
}
