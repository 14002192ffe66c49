/*
 * Collects team applications or invitations for a main-UI queue tip. F_InsertTip adds entries
 * keyed by member or role id and sets which kind the tip holds, and that kind chooses which queue
 * entry ClearTip removes. In apply mode, a member-list refresh clears the tip when the player is
 * not captain. In invite mode, a click reopens the invite window with the collected entries.
 */
namespace MU.UI
{
    using MU.Common;
    using MU.Data.Net;
    using MU.Define;
    using MU.Scence;
    using MU.Scence.Battle;
    using Core.MVC;
    using Core.Panel;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class TeamMessageTip : Core.MVC.View
    {
        /// <summary>
        /// Overwritten by each F_InsertTip call, so the latest insert decides the tip's kind.
        /// </summary>
        private bool m_IsApply = true;
        /// <summary>
        /// Keyed by memberid for applications and by role id for invitations; the whole dictionary
        /// is passed to the invite window.
        /// </summary>
        public Dictionary<long, TeamMemberInfo> m_DicMessage = new Dictionary<long, TeamMemberInfo>();
        [UnityEngine.SerializeField]
        private UILabel m_NumLabel;

        void Start()
        {
            Init(MU.Scence.Battle.TeamMgr.GetInstance().V_Model);
            BindModel(EM_Team.RefreshMemberList, RefreshTeamMember);
        }
        private void RefreshTeamMember(params object[] args)
        {
            if (m_IsApply && !MU.Scence.Battle.TeamMgr.GetInstance().V_Model.F_IsCaptain())
            {
                ClearTip();
            }
        }
        private void RefreshTeamApply(params object[] args)
        {
            if (m_IsApply)
            {
                int l_count = MU.Scence.Battle.TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer.Count;
                m_NumLabel.text = l_count.ToString();
                if (l_count == 0)
                {
                    ClearTip();
                }
            }
        }

        public void F_InsertTip(params object[] args)
        {
            // Expects args to hold a role id (long), the member info and the apply flag (bool);
            // the unboxing casts throw if those types differ.
            long roleId = (long)args[0];
            TeamMemberInfo memberInfo = args[1] as TeamMemberInfo;
            m_IsApply = (bool)args[2];
            if (memberInfo != null)
            {
                // Skips the entry if either id is already a key, so the same person is never added
                // twice.
                if (!m_DicMessage.ContainsKey(memberInfo.memberid) && !m_DicMessage.ContainsKey(roleId))
                {
                    if (m_IsApply)
                    {
                        m_DicMessage.Add(memberInfo.memberid, memberInfo);
                    }
                    else
                    {
                        m_DicMessage.Add(roleId, memberInfo);
                    }
                }
            }
            // One entry leaves the label empty; three entries show "3".
            if (m_DicMessage.Count > 1)
            {
                m_NumLabel.text = (m_DicMessage.Count).ToString();
            }
            else
            {
                m_NumLabel.text = string.Empty;
            }
        }

        private void ClearTip()
        {
            MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainUI != null && mainUI.V_QueueTip != null)
            {
                mainUI.V_QueueTip.F_ClearTip(m_IsApply ? EM_QueueTip.TeamApplyMsg : EM_QueueTip.TeamInviteMsg);
            }
        }

        private void OnClick()
        {
            if (m_IsApply)
            {
            }
            else
            {
                // Closing any open invite window first means the callback runs on the window shown
                // here, with the current entries.
                Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinTeamInvite);
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeamInvite, true, (view) => {
                    WinTeamInvite win = view as WinTeamInvite;
                    if (win != null)
                    {
                        win.F_RefreshInvitePlayerList(m_DicMessage);
                    }
                }, true, false, false);
                ClearTip();
            }
        }
    }
}
