using System.Collections.Generic;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The main UI's message tip queue (team apply/invite, friend request, guild invite and packet,
    /// entrust apply, eragon gift): tips are shown one at a time in the order they came; clearing
    /// the shown one brings up the next. F_InsertTip hands its arguments to the team tip's own
    /// F_InsertTip (TeamMessageTip), whether that tip is shown yet or not.
    /// </summary>
    public class MainUIQueueTip : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_TeamApplyTip;
        [SerializeField]
        private GameObject m_TeamInviteTip;
        [SerializeField]
        private GameObject m_FastSearchTeamTip;
        [SerializeField]
        private GameObject m_RelationApplyTip;
        [SerializeField]
        private GameObject m_GuildInviteTip;
        [SerializeField]
        private GameObject m_GuildPacketTip;
        [SerializeField]
        private GameObject m_EntrustApplyTip;
        [SerializeField]
        private GameObject m_EragonGiftTip;

        private List<EM_QueueTip> m_Queue = new List<EM_QueueTip>();

        public List<EM_QueueTip> V_Queue
        {
            get { return m_Queue; }
        }

        private GameObject GetTip(EM_QueueTip pType)
        {
            switch (pType)
            {
                case EM_QueueTip.TeamApplyMsg: return m_TeamApplyTip;
                case EM_QueueTip.TeamInviteMsg: return m_TeamInviteTip;
                case EM_QueueTip.FastSearchTeam: return m_FastSearchTeamTip;
                case EM_QueueTip.RelationApplyMsg: return m_RelationApplyTip;
                case EM_QueueTip.GuildInviteMsg: return m_GuildInviteTip;
                case EM_QueueTip.GuildPacketMsg: return m_GuildPacketTip;
                case EM_QueueTip.EntrustApplyMsg: return m_EntrustApplyTip;
                case EM_QueueTip.EragonGiftMsg: return m_EragonGiftTip;
            }
            return null;
        }

        public void F_InsertTip(EM_QueueTip pType, params object[] pArgs)
        {
            if (!m_Queue.Contains(pType))
            {
                m_Queue.Add(pType);
            }
            GameObject tip = GetTip(pType);
            TeamMessageTip teamTip = tip != null ? tip.GetComponent<TeamMessageTip>() : null;
            if (teamTip != null && pArgs != null && pArgs.Length > 0)
            {
                teamTip.F_InsertTip(pArgs);
            }
            Refresh();
        }

        /// <summary>Drops one answered entry (an invitation's team id) from a team tip's list.</summary>
        public void F_RemoveTipEntry(EM_QueueTip pType, long pId)
        {
            GameObject tip = GetTip(pType);
            TeamMessageTip teamTip = tip != null ? tip.GetComponent<TeamMessageTip>() : null;
            if (teamTip != null)
            {
                teamTip.m_DicMessage.Remove(pId);
            }
        }

        public void F_ClearTip(EM_QueueTip pType)
        {
            m_Queue.Remove(pType);
            Refresh();
        }

        private void Refresh()
        {
            foreach (EM_QueueTip type in System.Enum.GetValues(typeof(EM_QueueTip)))
            {
                GameObject tip = GetTip(type);
                if (tip != null)
                {
                    tip.SetActive(m_Queue.Count > 0 && m_Queue[0] == type);
                }
            }
        }
    }
}
