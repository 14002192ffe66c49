using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// 组队网络命令: the team pushes (118101-118115), the quick-team replies (700035, 700048,
    /// 700049) and the team requests (1182xx, 720213). TeamMgr calls F_Init once.
    /// </summary>
    public class TeamNetLogic
    {
        /// <summary>
        /// 最近一次快速组队列表
        /// </summary>
        public ResGetQuickTeamListMessage V_QuickTeamList;

        public void F_Init()
        {
            MessagePool.GetInstance().F_Register(118101, typeof(ResTeamClientRefreshMessage), ResTeamRefresh);
            MessagePool.GetInstance().F_Register(118102, typeof(ResApplyClientMessage), ResApply);
            MessagePool.GetInstance().F_Register(118103, typeof(ResInviteClientMessage), ResInvite);
            MessagePool.GetInstance().F_Register(118107, typeof(ResAutoIntoTeamApplyClientMessage), ResAutoIntoTeamApply);
            MessagePool.GetInstance().F_Register(118115, typeof(ResGetTeamIdMessage), ResGetTeamId);
            MessagePool.GetInstance().F_Register(700049, typeof(ResGetQuickTeamListMessage), ResQuickTeamList);
        }

        private TeamModel V_Model { get { return TeamMgr.GetInstance().V_Model; } }

        #region 接收协议
        /// <summary>
        /// The team's members (captain first); an empty list means the player has no team.
        /// </summary>
        private void ResTeamRefresh(Message pInfo)
        {
            ResTeamClientRefreshMessage msg = pInfo as ResTeamClientRefreshMessage;
            V_Model.F_RefreshTeamMember(msg.memberinfo ?? new List<TeamMemberInfo>());
        }

        /// <summary>
        /// Someone applies to the captain's team.
        /// </summary>
        private void ResApply(Message pInfo)
        {
            ResApplyClientMessage msg = pInfo as ResApplyClientMessage;
            V_Model.F_InsertTeamApplyPlayer(msg.newmemberinfo);
        }

        /// <summary>
        /// A captain invites the player into a team.
        /// </summary>
        private void ResInvite(Message pInfo)
        {
            ResInviteClientMessage msg = pInfo as ResInviteClientMessage;
            V_Model.F_InsertTeamInvitePlayer(msg.teamid, msg.captaininfo);
        }

        private void ResAutoIntoTeamApply(Message pInfo)
        {
            ResAutoIntoTeamApplyClientMessage msg = pInfo as ResAutoIntoTeamApplyClientMessage;
            V_Model.V_AutoIntoTeamApply = msg.autointoteamapply;
        }

        private void ResGetTeamId(Message pInfo)
        {
            ResGetTeamIdMessage msg = pInfo as ResGetTeamIdMessage;
            V_Model.F_GetPlayerInfoId(msg.playerId, msg.level, msg.job, msg.teamId, msg.guildId, msg.titleId, msg.online == 1);
        }

        /// <summary>
        /// Kept for the team window, which shows it at once when it is open.
        /// </summary>
        private void ResQuickTeamList(Message pInfo)
        {
            V_QuickTeamList = pInfo as ResGetQuickTeamListMessage;
            MU.UI.WinTeam win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinTeam) as MU.UI.WinTeam;
            if (win != null)
            {
                win.F_RefreshQuickTeamList();
            }
        }
        #endregion

        #region 请求协议
        //创建队伍
        public void F_ReqCreateTeam(int dungeonId)
        {
            ReqTeamCreateMessage req = new ReqTeamCreateMessage();
            req.dungeonId = dungeonId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //申请加入队伍
        public void F_ReqApplyJoinTeam(long teamId)
        {
            ReqTeamApplyMessage req = new ReqTeamApplyMessage();
            req.teamid = teamId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //邀请玩家
        public void F_ReqInvitePlayer(long playerId, int dungeonId)
        {
            ReqInviteGameMessage req = new ReqInviteGameMessage();
            req.playerid = playerId;
            req.dungeonId = dungeonId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 队长处理申请 (select 0 = accept, 1 = refuse, 2 = refuse all); the answered applicant
        /// leaves the list.
        /// </summary>
        public void ReqTeamApplySelect(long targetId, int select)
        {
            ReqTeamApplySelectMessage req = new ReqTeamApplySelectMessage();
            req.targetId = targetId;
            req.select = (byte)select;
            SocketManager.GetInstance().F_SendMsg(req);
            if (select == 2)
            {
                V_Model.F_ClearTeamApplyPlayer();
            }
            else
            {
                V_Model.F_RemoveTeamApplyPlayer(targetId);
            }
        }

        /// <summary>
        /// 回复邀请 (0 = accept, 1 = refuse); the answered invite leaves the list.
        /// </summary>
        public void F_ReqInviteGameSelect(long teamId, int select)
        {
            ReqInviteGameSelectMessage req = new ReqInviteGameSelectMessage();
            req.teamid = teamId;
            req.select = (byte)select;
            SocketManager.GetInstance().F_SendMsg(req);
            V_Model.F_RemoveTeamInvite(teamId);
        }

        /// <summary>
        /// 离开队伍 (type 1 = leave by oneself; the captain passes a member's id to kick).
        /// </summary>
        public void F_ReqToleaveTeam(long playerId, int type)
        {
            ReqToleaveGameMessage req = new ReqToleaveGameMessage();
            req.playerid = playerId;
            req.type = (byte)type;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        public void F_ReqAutoIntoTeamApply(byte auto)
        {
            ReqAutoIntoTeamApplyGameMessage req = new ReqAutoIntoTeamApplyGameMessage();
            req.autointoteamapply = auto;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 快速组队列表 (700239); no dungeon ids asks for every team.
        /// </summary>
        public void F_ReqQuickTeamList(params int[] dungeonIds)
        {
            ReqGetQuickTeamListMessage req = new ReqGetQuickTeamListMessage();
            req.dungeonIds.AddRange(dungeonIds);
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //取消快速组队
        public void F_ReqOffQuickTeam()
        {
            SocketManager.GetInstance().F_SendMsg(new ReqOffQuickTeamMessage());
        }
        #endregion
    }
}
