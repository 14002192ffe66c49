/*
 * Wraps a guild member record and works out how long the member has been offline, broken down into
 * years, months, weeks, days, hours and minutes. F_GetOffLineTime needs F_Init first, because it
 * reads the seconds value F_Init stores. A zero last-online time counts as online and clears the
 * breakdown.
 */
using MU.Data.Net;
using MU.Manager;
using MU.Data.Config;
using MU.Scence;
using MU.Scence.Battle;

namespace MU.Base.Guild
{
    public class GuildMember
    {
        private MemberInfo m_Info;
        private int m_iLastSec;
        private int m_iOffLineYear = 0;
        private int m_iOffLineMonth = 0;
        private int m_iOffLineWeek = 0;
        private int m_iOffLineDay = 0;
        private int m_iOffLineHour = 0;
        private int m_iOffLineMinute = 0;

        public GuildMember()
        {
        }

        public MemberInfo V_Info { get { return m_Info; } }

        public int V_OffLineYear
        {
            get { return m_iOffLineYear; }
        }

        public int V_OffLineMonth
        {
            get { return m_iOffLineMonth; }
        }

        public int V_OffLineWeek
        {
            get { return m_iOffLineWeek; }
        }

        public int V_OffLineDay
        {
            get { return m_iOffLineDay; }
        }

        public int V_OffLineHour
        {
            get { return m_iOffLineHour; }
        }

        public int V_OffLineMinute
        {
            get { return m_iOffLineMinute; }
        }

        public bool V_bOnLine
        {
            get 
            {
                if (m_Info != null)
                {
                    // A last-online time of 0 means the member is online; a null record counts as
                    // offline.
                    if (m_Info.lastOnlineTime == 0)
                        return true;
                }
                
                return false;
            }
        }


        public void F_Init(MemberInfo Info)
        {
            m_Info = Info;
            if (m_Info != null)
            {
                if (m_Info.lastOnlineTime > 0)
                {
                    // Stored in seconds, converted from the millisecond value.
                    m_iLastSec = (int)(m_Info.lastOnlineTime/1000);
                }
                else
                    F_Clear();
            }
            else 
            {
                F_Clear();
            }
        }


        public void F_GetOffLineTime()
        {
            if (m_Info != null)
            {
                if (m_Info.lastOnlineTime > 0)
                {
                    // Minutes since the member went offline: the server time in seconds minus the
                    // stored last-online seconds, divided by 60.
                    int iLastMin = (BattleMgr.V_ServerTime - m_iLastSec)/60;

                    // Greedy breakdown using 365-day years, 30-day months and 7-day weeks; e.g.
                    // 100000 minutes gives 0 years, 2 months, 1 week, 2 days, 10 hours and 40
                    // minutes.
                    m_iOffLineYear = iLastMin / (60*24*365);
                    iLastMin -= m_iOffLineYear * 60*24*365;


                    m_iOffLineMonth = iLastMin / (60*24*30);
                    iLastMin -= m_iOffLineMonth * 60 * 24 * 30;

                    m_iOffLineWeek = iLastMin / (60 * 24 * 7);
                    iLastMin -= m_iOffLineWeek * 60 * 24 * 7;

                    m_iOffLineDay = iLastMin / (60 * 24);
                    iLastMin -= m_iOffLineDay * 60 * 24;

                    m_iOffLineHour = iLastMin / 60;
                    iLastMin -= m_iOffLineHour * 60;

                    m_iOffLineMinute = iLastMin;
                }
                else
                    F_Clear();
            }
            else 
            {
                F_Clear();
            }
        }

        public void F_Clear()
        {
            // Resets the stored seconds and the breakdown but keeps m_Info.
            m_iLastSec = 0;
            m_iOffLineYear = 0;
            m_iOffLineWeek = 0;
            m_iOffLineMonth = 0;
            m_iOffLineDay = 0;
            m_iOffLineHour = 0;
            m_iOffLineMinute = 0;
        }
    }
}
