/*
 * Holds the guild fortress bidding state: the player's own guild bid, the server's bid list, bid
 * and fortress status flags and times, and the configured reward items. F_Init reads the rewards
 * and a maximum count from global config. F_Refresh takes a server panel message, refreshes the
 * own bid from the player's guild info, finds the player's guild in the list and converts the
 * times to seconds. The time-text methods format those seconds as a weekday name followed by clock
 * text.
 */
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Common;
using MU.UI.Guild;
using MU.Manager;
using MU.Guild;

namespace MU.Base.Guild
{
    public class GuildFortress
    {
        FortressBidInfo m_OwnBid = new FortressBidInfo();
        List<FortressBidInfo> m_bidList = new List<FortressBidInfo>();
        private int m_iListIndex = -1;
        private int m_bidStatus;
        private int m_fortressStatus;
        private byte m_enermyStatus;

        private long m_fortressEndTime;
        private long m_bidEndTime;
        private long m_fortressStartTime;
        private bool m_joinOverOneDay;
        private int m_MaxNum;
        private List<ItemInfo> m_RewardList = new List<ItemInfo>();
        private bool m_fortOver;

        public FortressBidInfo V_OwnBid { get { return m_OwnBid; } }
        public List<FortressBidInfo> V_bidList { get { return m_bidList; } }
        public int V_bidStatus { get { return m_bidStatus; } }
        public int V_fortressStatus { get { return m_fortressStatus; } }
        public byte V_enermyStatus { get { return m_enermyStatus; } }
        public long V_bidEndTime { get { return m_bidEndTime; } }
        public long V_fortressStartTime { get { return m_fortressStartTime; } }
        public long V_fortressEndTime { get { return m_fortressEndTime; } }
        public bool V_joinOverOneDay { get { return m_joinOverOneDay; } }
        public bool V_fortOver { get { return m_fortOver; } }
        public int V_ListIndex { get { return m_iListIndex; } }
        public List<ItemInfo> V_RewardList { get { return m_RewardList; } }

        public void F_Init()
        {
            CGlobal gl = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(550);

            // Reward model ids are separated by ';'; each becomes a bound entry with count 1, and
            // int.Parse throws on a non-numeric entry.
            string[] idsString = gl.q_string_value.Split(';');

            m_RewardList.Clear();

            for (int i = 0; i < idsString.Length; i++)
            {
                ItemInfo info = new ItemInfo();
                info.itemId = 0;
                info.isBind = 1;
                info.itemModelId = int.Parse(idsString[i]);
                info.num = 1;
                m_RewardList.Add(info);
            }

            gl = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(530);
            m_MaxNum = gl.q_int_value;
        }

        public string F_GetBidTime()
        {
            // m_bidEndTime is held in seconds (see F_Refresh) and is cast to int for the time
            // helpers.
            int iWeek = Util.GetDataWeekBySecond((int)m_bidEndTime);
           
            string time = GuildStrParser.F_GetWeekName(iWeek) + " " + Util.GetDetailTimeTxtBySecond_h((int)m_bidEndTime);

            return time;
        }

        public string F_GetfortressTime()
        {
            int iWeek = Util.GetDataWeekBySecond((int)V_fortressStartTime);

            // Result is the weekday name, the start clock text, '-', then the end clock text.
            return GuildStrParser.F_GetWeekName(iWeek) + " " + Util.GetDetailTimeTxtBySecond_h((int)V_fortressStartTime) + '-' + Util.GetDetailTimeTxtBySecond_h((int)V_fortressEndTime);
        }

        public void F_RefreshOwnBid()
        {
            GuildInfo info = GuildMgr.GetInstance().v_model.V_UserGuildInfo;

            // With no guild, the own bid keeps its earlier values.
            if (info != null)
            {
                m_OwnBid.guildId = info.guildId;
                m_OwnBid.guildName = info.guildName;
                m_OwnBid.rank = info.guildRank;
                m_OwnBid.weekGuildContribution = info.weekGuildContribution;
            }
        }

        public void F_Refresh(long lGuildId, ResFortressPanelMessage msg)
        {
            F_RefreshOwnBid();
            // Stays -1 when the list is null or the guild id is absent; otherwise the first
            // matching index is kept.
            m_iListIndex = -1;          
            // Holds the message's list itself, not a copy.
            m_bidList = msg.bidList;
            for (int i = 0; m_bidList != null && i < m_bidList.Count; i++)
            {
                if (m_bidList[i].guildId == lGuildId)
                {
                    m_iListIndex = i;
                    break;
                }
            }
            m_bidStatus = msg.bidStatus;
            m_fortressStatus = msg.fortressStatus;
            m_enermyStatus = msg.enermyStatus;
            // Server times arrive in milliseconds and are stored as seconds; e.g. 90000 becomes
            // 90, with integer division dropping any remainder.
            m_bidEndTime = msg.bidEndTime / 1000;
            m_fortressStartTime = msg.fortressStartTime / 1000;
            m_fortressEndTime = msg.fortressEndTime / 1000;
            m_joinOverOneDay = msg.joinOverOneDay;
            m_fortOver = msg.fortOver;
        }
    }
}
