/*
 * Keeps one activity's client state: config id, progress, activity values, open and finish flags,
 * a red-dot flag and a countdown end time stored as absolute server time.
 */
namespace MU.Scence.Battle.Model
{
    using Core.Timer;
    using Manager;
    using Scence.Battle;

    public class CActivityData
    {
        private bool m_dot;
        public int V_ActiveVal;
        public int V_CfgId;
        public int V_EndTime;
        public bool V_IsFinish;
        public bool V_IsOpen;
        public int V_Progress;
        public int V_TotalCnt;
        public int V_totalActiveVal;

        /// <summary>
        /// Remaining time is V_EndTime minus BattleMgr.V_ServerTime. It is 0 when no end time is
        /// set and becomes negative after the end time has passed.
        /// </summary>
        public int V_CDTime
        {
            get
            {
                if (this.V_EndTime <= 0)
                {
                    return 0;
                }
                return (this.V_EndTime - BattleMgr.V_ServerTime);
            }
        }

        public bool V_IsShowDot
        {
            get
            {
                // For config id 0x73 the dot also shows when CheckTitansView.IsGuessDot returns
                // true.
                if (this.V_CfgId == 0x73)
                {
                    return (this.m_dot || UI.CheckTitansView.IsGuessDot());
                }
                return this.m_dot;
            }
        }

        public void SetDot(bool dot)
        {
            this.m_dot = dot;
        }

        /// <summary>
        /// Turns a relative cooldown into an absolute end time. For example, coolTime 60 at server
        /// time 1000 stores 1060.
        /// </summary>
        public void SetCoolTime(int coolTime)
        {
            this.V_EndTime = coolTime + BattleMgr.V_ServerTime;
        }
    }
}
