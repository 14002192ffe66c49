/*
 * Mirrors a ResActivityTreasureMessage. The constructor and each later F_RefreshAll copy its
 * fields, and m_NewUpgrade records whether the treasure floor changed between two consecutive
 * non-null messages.
 */
namespace MU.Scence.Battle.Model
{
    using MU.Data.Net;
    using System.Collections.Generic;

    public class CCarnivalTaskData
    {
        public int m_WorldLevel;
        public List<TreasureCondition> m_TreasureConditions = new List<TreasureCondition>();
        public int m_TreasureKey;
        public int m_TreasureFloor;
        public long m_OverTime;
        public bool m_NewUpgrade;
        public List<int> m_RewardRecords = new List<int>();
        /// <summary>
        /// Prevents the first fill from comparing against the default floor 0 and reporting a false
        /// upgrade.
        /// </summary>
        private bool m_FirstOpen = true;

        public CCarnivalTaskData(ResActivityTreasureMessage msg)
        {
            this.F_RefreshAll(msg);
        }

        public void F_RefreshAll(ResActivityTreasureMessage msg)
        {
            // A null message changes nothing, including m_FirstOpen, so the next real message is
            // still treated as the first.
            if (msg == null)
            {
                return;
            }
            this.m_WorldLevel = msg.worldLevel;
            this.m_TreasureKey = msg.treasureKey;
            if (!this.m_FirstOpen)
            {
                this.m_NewUpgrade = this.m_TreasureFloor != msg.treasureFloor;
            }
            this.m_FirstOpen = false;
            this.m_TreasureFloor = msg.treasureFloor;
            // The message's lists are stored by reference and replace the empty lists created at
            // construction.
            this.m_TreasureConditions = msg.conditions;
            this.m_RewardRecords = msg.rewards;
            this.m_OverTime = msg.overTime;
        }
    }
}
