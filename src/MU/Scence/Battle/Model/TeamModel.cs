/*
 * Holds the client's view of the player's team: the member list, with index 0 treated as captain,
 * pending join applications, a packed match target, the match target id and the ids of members who
 * have confirmed. Server-driven updates replace or edit this state and then call Refresh with an
 * EM_Team code so listeners can redraw. Captain checks, the captain's map name and the default
 * match target all read the first list entry. Team invites are not stored here but forwarded to
 * the main UI's tip queue. F_Release resets everything and must clear members before it resets the
 * target.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using UnityEngine;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.UI;
using EM_Property = MU.Define.EM_Property;

namespace MU.Scence.Battle.Model
{
    public class TeamModel : Core.MVC.Model
    {
        public static int V_TeamMemberMax = 4;
        public int V_OneKeyShoutCD;
        public int V_CUICD;

        private List<TeamMemberInfo> m_ListMemberInfo = new List<TeamMemberInfo>();
        public List<TeamMemberInfo> V_TeamMember
        {
            get { return m_ListMemberInfo; }
        }

        private Dictionary<long, TeamMemberInfo> m_DicTeamApplyPlayer = new Dictionary<long, TeamMemberInfo>();
        public Dictionary<long, TeamMemberInfo> V_DicTeamApplyPlayer
        {
            get { return m_DicTeamApplyPlayer; }
        }

        private byte m_AutoIntoTeamApply;
        public byte V_AutoIntoTeamApply
        {
            get { return m_AutoIntoTeamApply; }
            set
            {
                m_AutoIntoTeamApply = value;
            }
        }

        private byte m_AutoTeamInvited;
        public byte V_AutoTeamInvited
        {
            get { return m_AutoTeamInvited; }
            set
            {
                m_AutoTeamInvited = value;
            }
        }

        private int m_MatchTargetId = 0;
        /// <summary>
        /// Every assignment calls Refresh with RefreshTeamMatch, even when the value is unchanged.
        /// </summary>
        public int V_MatchTargetId
        {
            get { return m_MatchTargetId; }
            set
            {
                m_MatchTargetId = value;
                this.Refresh(EM_Team.RefreshTeamMatch, value );
            }
        }

        public bool V_IsCreatTeamOpenUI = false;
        /// <summary>
        /// Builds the level range from config row 1's offsets around the user's level. For example,
        /// level 50 with q_left -5 and q_right 5 gives 45..55. Without that row it uses the utility
        /// minimum and maximum levels.
        /// </summary>
        public void F_ResetTeamMatchTarget()
        {
            CTeam tTeamInfo = MU.Manager.DBMgr.GetInstance().V_TeamConfigDB.F_GetTeamInfo(1);
            if (tTeamInfo != null)
                F_SetTeamMatchTarget(0, m_User.V_Level + tTeamInfo.q_left, m_User.V_Level + tTeamInfo.q_right);
            else
                F_SetTeamMatchTarget(0, Common.Util.V_MINLEVEL, Common.Util.V_MAXLEVEL);
        }


        /// <summary>
        /// Packs the target id into the high 32 bits, the minimum level into bits 16-31 and the
        /// maximum level into bits 0-15.
        /// </summary>
        private long m_UITeamMatchTarget { get; set; }

        public void F_SetTeamMatchTarget(int pTarget, int pMinLv, int pMaxLv)
        {
            // A target of 0 or 1 is replaced by the captain's map id when in a team, otherwise by
            // the current scene map id.
            if (pTarget == 0 || pTarget == 1)
                pTarget = m_ListMemberInfo.Count > 0 ? m_ListMemberInfo[0].membermapid : MU.Manager.SceneMgr.GetInstance().V_CurrentMapId;

            pMinLv = Common.Util.F_NormalizeLevel(pMinLv);
            pMaxLv = Common.Util.F_NormalizeLevel(pMaxLv);

            // For example, target 1001, min 10 and max 60 give (1001 << 32) + 655360 + 60.
            m_UITeamMatchTarget = (((long)pTarget) << 32) + (pMinLv << 16) + pMaxLv;
            this.Refresh(EM_Team.RefreshTeamTarget, m_UITeamMatchTarget);
        }

        public int V_UITeamMatchPlayerTarget
        {
            get
            {
                // A zero target triggers a lazy reset to the default range. The id is then
                // re-read, so it can still be 0 if the chosen map id is 0.
                if ((int)(m_UITeamMatchTarget >> 32) == 0)
                    F_ResetTeamMatchTarget();
                return (int)(m_UITeamMatchTarget >> 32);
            }
        }

        public int V_UITeamMatchPlayerMinLv
        {
            // The cast to int comes before the shift, which drops the target bits. 655420 >> 16
            // gives 10.
            get { return (int)m_UITeamMatchTarget >> 16; }
        }

        public int V_UITeamMatchPlayerMaxLv
        {
            // Keeps only the low 16 bits, so 655420 gives 60.
            get { return (short)m_UITeamMatchTarget; }
        }

        private MU.Entity.User m_User
        {
            get { return BattleMgr.GetInstance().V_UserModel; }
        }

        /// <summary>
        /// Returns an empty string when there is no team or the captain's map has no config entry.
        /// </summary>
        public string F_GetCaptainMapName()
        {
            if (m_ListMemberInfo.Count > 0)
            {
                CMap tMapInfo = MU.Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(m_ListMemberInfo[0].membermapid);
                if (tMapInfo != null)
                {
                    return tMapInfo.q_map_name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only the first entry counts as captain, and an empty list gives false.
        /// </summary>
        public bool F_IsCaptain(long pId)
        {
            if (m_ListMemberInfo.Count > 0)
                return m_ListMemberInfo[0].memberid == pId;
            return false;
        }

        public bool F_IsCaptain()
        {
            return F_IsCaptain(m_User.V_ID);
        }

        public bool F_IsTeammate(long pPlayerId)
        {
            for (int tI = 0; tI < m_ListMemberInfo.Count; ++tI)
            {
                if (m_ListMemberInfo[tI].memberid == pPlayerId)
                    return true;
            }
            return false;
        }

        public TeamMemberInfo F_GetTeamMemberInfo(long pPlayerId)
        {
            for (int tI = 0; tI < m_ListMemberInfo.Count; ++tI)
            {
                if (m_ListMemberInfo[tI].memberid == pPlayerId)
                    return m_ListMemberInfo[tI];
            }

            return null;
        }

        /// <summary>
        /// Unlike F_RefreshTeamMember, this passes false as the refresh flag, because no team is
        /// being created.
        /// </summary>
        private void ClearTeamMember()
        {
            m_ListMemberInfo.Clear();
            this.Refresh(EM_Team.RefreshMemberList, false);
            PanelTeamDetail.refreshteamBtn();
        }

        public void F_RefreshTeamMember(List<TeamMemberInfo> pListMember)
        {
            //队长 取消组队
            if (m_ListMemberInfo.Count > 0 && m_ListMemberInfo[0].memberid == m_User.V_ID)
            {
                if (pListMember.Count == 0 || pListMember[0].memberid != m_User.V_ID)
                {
                    F_ClearTeamApplyPlayer();
                }
            }

            // Is true only when going from no members to some, so listeners can tell a new team
            // from an update.
            bool pCreateTeam = m_ListMemberInfo.Count == 0 && pListMember.Count > 0;
            // Stores the caller's list instance itself, so later changes made through that
            // reference show up here.
            m_ListMemberInfo = pListMember;
            this.Refresh(EM_Team.RefreshMemberList, pCreateTeam);
            PanelTeamDetail.refreshteamBtn();
        }

        /// <summary>
        /// Edits only the first member with a matching id. If no id matches, nothing changes and no
        /// refresh is sent.
        /// </summary>
        public void F_RefreshMemberPos(long pId, int pX, int pY, bool pDelete)
        {
            for (int tI = 0; tI < m_ListMemberInfo.Count; ++tI)
            {
                if (m_ListMemberInfo[tI].memberid == pId)
                {
                    m_ListMemberInfo[tI].mx = pX;
                    m_ListMemberInfo[tI].my = pY;
                    // Without pDelete, the map and line come from the local scene and the local
                    // user's LINE property, not from the member.
                    m_ListMemberInfo[tI].membermapid = pDelete ? 0 : MU.Manager.SceneMgr.GetInstance().V_CurrentMapId;
                    m_ListMemberInfo[tI].memberline = pDelete ? 0 : (int)m_User.F_GetProperty(EM_Property.LINE);
                    this.Refresh(EM_Team.RefreshMemberPos, pId, pX, pY);
                    return;
                }
            }
        }

        public int F_GetTeamMemberCount()
        {
            return m_ListMemberInfo.Count;
        }

        public bool F_HaveTeam()
        {
            return m_ListMemberInfo.Count > 0;
        }

        public void F_ClearTeamApplyPlayer()
        {
            m_DicTeamApplyPlayer.Clear();
            this.Refresh(EM_Team.RefreshTeamApply);
            this.Refresh(EM_Team.RefreshTeamApplyView);
        }

        public void F_InsertTeamApplyPlayer(TeamMemberInfo pApplyInfo)
        {
            // A duplicate id keeps the stored entry, but the view refresh still carries the new
            // info object.
            if (!m_DicTeamApplyPlayer.ContainsKey(pApplyInfo.memberid))
            {
                m_DicTeamApplyPlayer.Add(pApplyInfo.memberid, pApplyInfo);
            }

            this.Refresh(EM_Team.RefreshTeamApplyView, true, pApplyInfo);
        }

        public void F_RemoveTeamApplyPlayer(long pId)
        {
            if (m_DicTeamApplyPlayer.ContainsKey(pId))
            {
                m_DicTeamApplyPlayer.Remove(pId);
            }
            // Refreshes with false even when the id was not present.
            this.Refresh(EM_Team.RefreshTeamApplyView, false, pId);
        }

        public void F_ClearInvitePlayer()
        {
           
        }

        public void F_InsertTeamInvitePlayer(long pTeamId, TeamMemberInfo pCaptainInfo)
        {
            // The invite is silently dropped when the main view or its tip queue does not exist.
            // Its tip arguments are the team id, the captain info and false.
            MainUIView mainView = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainView != null && mainView.V_QueueTip != null)
            {
                mainView.V_QueueTip.F_InsertTip(EM_QueueTip.TeamInviteMsg, new object[] { pTeamId, pCaptainInfo, false });
            }
        }

        public void F_RemoveTeamInvite(long pId)
        {
            MainUIView mainView = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainView != null && mainView.V_QueueTip != null)
            {
                mainView.V_QueueTip.F_RemoveTipEntry(EM_QueueTip.TeamInviteMsg, pId);
            }
        }

        /// <summary>
        /// Stores nothing and only forwards the player details through Refresh.
        /// </summary>
        public void F_GetPlayerInfoId(long playerId, int iLevel, int iJob, long pTeamId, long guildId,int TitleId, bool OnLine)
        {
            this.Refresh(EM_Team.RefreshPlayerInfoId, playerId, iLevel, iJob, pTeamId, guildId, TitleId, OnLine);
        }

        private List<long> m_ReceiveConfirmTeamMems = new List<long>();
        /// <summary>
        /// Adding an id that is already present is ignored, so each id appears at most once.
        /// </summary>
        public void F_AddReceiveConfirmTeamMems(long pId)
        {
            if (m_ReceiveConfirmTeamMems.Contains(pId))
                return;
            m_ReceiveConfirmTeamMems.Add(pId);
        }

        public void F_ClearReceiveConfirmTeamMems()
        {
            m_ReceiveConfirmTeamMems.Clear();
        }

        /// <summary>
        /// Uses a linear Contains, which is fine for a list bounded by team size.
        /// </summary>
        public bool F_IsPlayerConfirmed(long pId)
        {
            if (m_ReceiveConfirmTeamMems.Contains(pId))
                return true;
            return false;
        }

        public void F_Release()
        {
            // Members are cleared first so that target 0 below resolves to the current map rather
            // than the old captain's map.
            ClearTeamMember();
            V_IsCreatTeamOpenUI = false;
            // Uses a fixed 1..400 range instead of the config-based one from
            // F_ResetTeamMatchTarget.
            F_SetTeamMatchTarget(0, 1, 400);
            // Going through the property raises RefreshTeamMatch.
            V_MatchTargetId = 0;
            m_ReceiveConfirmTeamMems.Clear();
        }

        public void F_ResetTeamMatch()
        {
            V_MatchTargetId = 0;
        }

        public bool F_IsTargetIsTitansWar(int target)
        {
            //泰坦战场：27
            return target == 27;
        }
    }
}
