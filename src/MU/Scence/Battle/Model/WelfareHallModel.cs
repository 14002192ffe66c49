/*
 * Keeps the welfare hall activity list sent by the server, a lookup of the same entries by type,
 * an experience coefficient, a tab selection and the experience-bless level and exp. F_SetInfos
 * replaces the whole list, and F_RefreshInfo swaps one entry by type in both the list and the
 * dictionary. Both mark the cached config list stale, scale the coefficient down by 10000,
 * recompute the red-dot tip and notify listeners. F_GetOpenActivityInWelfareHallConfig rebuilds
 * its config list from the database only when marked stale. F_Release clears everything back to
 * its starting values.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle.Model
{
    public class WelfareHallModel : Core.MVC.Model
    {
        private List<WelfareHallBean> m_WelfareHallInfo;
        /// <summary>
        /// Holds the same beans as m_WelfareHallInfo keyed by type; both are updated together.
        /// </summary>
        private Dictionary<int,WelfareHallBean> m_WelfareHallInfoDict; 
        /// <summary>
        /// Stored as a fraction: a server value of 15000 becomes 1.5.
        /// </summary>
        private double m_ExpCoefficient;
        private bool m_IsSeniorSelected = true;
        /// <summary>
        /// Stale flag for m_OpenActivityInWelfareHall, set whenever the list or an entry changes.
        /// </summary>
        private bool m_IsNewWelfareHallInfo;
        private List<CWelfarehall> m_OpenActivityInWelfareHall; 

        //暴击经验福利
        private int m_level;
        /// <summary>
        /// Current exp of the experience bless, paired with m_level.
        /// </summary>
        private long m_exp;

        public List<WelfareHallBean> V_WelfareHallInfo
        {
            get { return m_WelfareHallInfo; }
        }

        public double V_ExpCoefficient
        {
            get { return m_ExpCoefficient; }
        }

        public bool V_IsSeniorSelected
        {
            get { return m_IsSeniorSelected; }
        }

        public void F_Release()
        {
            if (m_WelfareHallInfo != null)
            {
                m_WelfareHallInfo.Clear();
            }
            if (m_WelfareHallInfoDict != null)
            {
                m_WelfareHallInfoDict.Clear();
            }
            // Once the list is null, the config getter returns null, so the stale cache cannot be
            // handed out.
            m_WelfareHallInfo = null;
            m_WelfareHallInfoDict = null;
            m_ExpCoefficient = 0.0f;
            m_IsSeniorSelected = true;
            F_ReLeaseExpBless();
        }
        
        //活动福利
        public void F_SetInfos(List<WelfareHallBean> infos,long expCoefficient)
        {
            // The caller's list is stored by reference, not copied.
            m_WelfareHallInfo = infos;

            if (m_WelfareHallInfoDict == null)
            {
                m_WelfareHallInfoDict = new Dictionary<int, WelfareHallBean>();
            }
            m_WelfareHallInfoDict.Clear();
            for (int i = 0; i < infos.Count; i++)
            {
                // Dictionary.Add throws if two entries share a type.
                m_WelfareHallInfoDict.Add(infos[i].type, infos[i]);
            }
            m_IsNewWelfareHallInfo = true;
            // For example 12500 gives 1.25.
            m_ExpCoefficient = expCoefficient/10000.0f;
            // RefreshDot reads the list, so it must run after the list is assigned.
            RefreshDot();
            Refresh(EM_WelfareHall.WelfareHallInfo);
        }

        /// <summary>
        /// Does nothing while no list has been set. An entry whose type is not in the list is
        /// ignored, but the coefficient update and notifications still happen.
        /// </summary>
        public void F_RefreshInfo(WelfareHallBean info, long expCoefficient)
        {
            if (m_WelfareHallInfo != null)
            {
                for (int i = 0; i < m_WelfareHallInfo.Count;i++)
                {
                    if (m_WelfareHallInfo[i].type == info.type)
                    {
                        m_WelfareHallInfo[i] = info;
                        m_WelfareHallInfoDict[info.type] = info;
                        break;
                    }
                }
                m_IsNewWelfareHallInfo = true;
                m_ExpCoefficient = expCoefficient/10000.0f;
                RefreshDot();
                Refresh(EM_WelfareHall.WelfareHallRewardInfo);
            }
        }

        public void F_SetToggleType(bool isSenior)
        {
            m_IsSeniorSelected = isSenior;
        }

        public bool F_IsActivityOpenInWelfareHall(int type)
        {
            if(m_WelfareHallInfo == null)
            {
                return false;
            }
            for (int i = 0; i < m_WelfareHallInfo.Count; i++)
            {
                if (m_WelfareHallInfo[i].type == type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps an activity event id to a function type through the config list, then returns the
        /// bean of that type. It returns null when there is no list, no config matches, or the type
        /// has no entry.
        /// </summary>
        public WelfareHallBean F_GetOpenActivityWelfareHallInfo(int activeId)
        {
            if(m_WelfareHallInfo == null)
            {
                return null;
            }
            List<CWelfarehall> lst = F_GetOpenActivityInWelfareHallConfig();
            if (lst != null)
            {
                for (int i = 0; i < lst.Count;i++)
                {
                    if (lst[i].q_active_event_id == activeId)
                    {
                        if (m_WelfareHallInfoDict.ContainsKey(lst[i].q_fuctiontype))
                        {
                            return m_WelfareHallInfoDict[lst[i].q_fuctiontype];
                        }
                    }
                }
            }
            return null;
        }

        public List<CWelfarehall> F_GetOpenActivityInWelfareHallConfig()
        {
            if (m_WelfareHallInfo == null)
            {
                return null;
            }
            // Types without a config row are skipped, so the result can be shorter than the info
            // list.
            if (m_IsNewWelfareHallInfo)
            {
                List<CWelfarehall> lst = new List<CWelfarehall>();
                for (int i = 0; i < m_WelfareHallInfo.Count; i++)
                {
                    CWelfarehall cw = DBMgr.GetInstance().V_WelfareHallDB.F_GetWelfareHallInfo(m_WelfareHallInfo[i].type);
                    if (cw != null)
                    {
                        lst.Add(cw);
                    }
                }
                m_OpenActivityInWelfareHall = lst;
                m_IsNewWelfareHallInfo = false;
                return lst;
            }
            return m_OpenActivityInWelfareHall;
        }

        /// <summary>
        /// The tip is raised when the welfare hall function is open and any entry has activate 1
        /// and state 1. If the function is closed, the tip is set to false. Needs a non-null list.
        /// </summary>
        private void RefreshDot()
        {
            bool hasReward = false;
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.WelfareHall))
            {
                for (int i = 0; i < m_WelfareHallInfo.Count; i++)
                {
                    if (m_WelfareHallInfo[i].activate == 1 && m_WelfareHallInfo[i].state == 1)
                    {
                        hasReward = true;
                        break;
                    }
                }
            }
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.DayActivity_WelfareHall, hasReward);
        }

        public int V_BlessLv
        {
            get { return m_level; }
            set
            {
                // Level listeners fire only on a real change, while exp listeners fire on every
                // assignment.
                if (m_level != value)
                {
                    m_level = value;
                    Refresh(EM_ExpBless.Level);
                }
            }
        }

        public long V_BlessCurExp
        {
            get { return m_exp; }
            set
            {
                m_exp = value;
                Refresh(EM_ExpBless.Exp);
            }
        }

        /// <summary>
        /// Writes the fields directly, bypassing the setters, so no events are raised.
        /// </summary>
        public void F_ReLeaseExpBless()
        {
            m_level = 0;
            m_exp = 0;
        }

        public void F_SetInfosExpBlessBean(int level, long exp)
        {
            // Exp is set first, so the Exp event always fires before any Level event.
            V_BlessCurExp = exp;
            V_BlessLv = level;
        }
    }
}
