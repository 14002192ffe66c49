using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Raid window of a round dungeon: like WinMopUp, but the player picks how many rounds
    /// (bosses) to raid, from 1 to the attempts left in the dungeon's record, with the minus and
    /// plus buttons.
    /// </summary>
    public class WinMopUpRound : WinMopUp
    {
        [SerializeField]
        private UILabel m_CountLabel;
        [SerializeField]
        private UIButton m_MinusBtn;
        [SerializeField]
        private UIButton m_PlusBtn;
        /// <summary>Highest round count that can be chosen.</summary>
        [SerializeField]
        private int m_MaxCount = 1;

        private int m_Count = 1;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMopUpRound;
        }

        protected override void Start()
        {
            base.Start();
            if (m_MinusBtn != null)
            {
                EventDelegate.Add(m_MinusBtn.onClick, () => F_SetCount(m_Count - 1));
            }
            if (m_PlusBtn != null)
            {
                EventDelegate.Add(m_PlusBtn.onClick, () => F_SetCount(m_Count + 1));
            }
        }

        /// <summary>
        /// The rounds that can be chosen are the attempts left in the dungeon's record, as the round
        /// dungeon's window that opens this one shows them.
        /// </summary>
        public override void F_Init(int pDungeonId)
        {
            base.F_Init(pDungeonId);
            CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pDungeonId);
            RecordBean record = info != null ? DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(info.q_group) : null;
            if (record != null)
            {
                m_MaxCount = record.count;
            }
            F_SetCount(m_MaxCount);
        }

        public int V_Count
        {
            get { return m_Count; }
        }

        public void F_SetCount(int pCount)
        {
            m_Count = Mathf.Clamp(pCount, 1, Mathf.Max(1, m_MaxCount));
            m_CountLabel.text = m_Count.ToString();
        }

        protected override int GetBossCount()
        {
            return m_Count;
        }
    }
}
