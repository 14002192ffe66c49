namespace MU.Scence.Battle.Logic
{
	using System.Collections.Generic;
	using Core.Net.Sockets;
	using MU.Common;
	using MU.Data.Net;
	using MU.Define;
	using MU.Entity;
		using MU.Scence.Battle.Model;
	using MU.Scence.GameLogin;

	/// <summary>
	/// Network side of the cross-server plays (ladder, cross guild war / alliance, cross mine, cross world).
	/// Entering a cross server is a server-side ticket (ResLadderApply / ResReconnectCrossServer): the client
	/// reconnects its main socket to the cross server and logs in with the ticket (LoginNetLogic's cross login);
	/// coming back reconnects to the home server with the back password. Replies fill CrossServerMgr's model.
	/// </summary>
	public class CrossServerNetLogic
	{
		private bool m_IsShowDone;

		public CrossServerNetLogic()
		{
			F_InitEvent();
		}

		private static CrossServerModel Model
		{
			get { return CrossServerMgr.GetInstance().V_Model; }
		}

		public void F_InitEvent()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(810001, typeof(ResLoadLadderTaskMessage), OnLoadLadderTask);
			pool.F_Register(810003, typeof(ResLadderRankMessage), OnLadderRank);
			pool.F_Register(810005, typeof(ResLadderApplyMessage), OnLadderApply);
			pool.F_Register(810008, typeof(ResReconnectCrossServerMessage), OnReconnectCrossServer);
			pool.F_Register(810009, typeof(ResLoadPanelMessage), OnLoadPanel);
			pool.F_Register(810011, typeof(ResLadderPointRewardMessage), OnLadderPointReward);
			pool.F_Register(810012, typeof(ResSeasonLadderScoreMessage), OnSeasonLadderScore);
			pool.F_Register(812101, typeof(ResLadderRoundVictoryMessage), OnLadderRoundVictory);
			pool.F_Register(117204, typeof(ResCrossGuildScoreRankMessage), OnCrossGuildScoreRank);
			pool.F_Register(117205, typeof(ResCrossGuildAwardsDeliveringPanelMessage), OnCrossGuildAwardsDeliveringPanel);
			pool.F_Register(117207, typeof(ResCrossGuildRedPointMessage), OnCrossGuildRedPoint);
			pool.F_Register(117210, typeof(ResGuildWarPanelInfo), OnGuildWarPanelInfo);
			pool.F_Register(117211, typeof(ResGuildWarRankInfo), OnGuildWarRankInfo);
			pool.F_Register(115206, typeof(ResInvadePanelMessage), OnInvadePanel);
			pool.F_Register(810015, typeof(ResLoginReadyMessage), OnLoginReady);
			pool.F_Register(810016, typeof(ResVTablesMessage), OnVTables);
			pool.F_Register(117200, typeof(ResCrossGuildWarRoutinePanelMessage), OnCrossGuildWarRoutinePanel);
			pool.F_Register(117201, typeof(ResCrossGuildWarGuildPanelMessage), OnCrossGuildWarGuildPanel);
			pool.F_Register(117202, typeof(ResCrossGuildWarDeclarePanelMessage), OnCrossGuildWarDeclarePanel);
			pool.F_Register(117203, typeof(ResCrossGuildWarMatchedPanelMessage), OnCrossGuildWarMatchedPanel);
		}

		#region handlers
		public List<LadderTask> V_LadderTasks = new List<LadderTask>();
		public ResCrossGuildScoreRankMessage V_CrossGuildScoreRank;
		public ResGuildWarPanelInfo V_GuildWarPanelInfo;
		public ResGuildWarRankInfo V_GuildWarRankInfo;
		public ResLadderRoundVictoryMessage V_LastRoundVictory;

		/// <summary>
		/// The ladder's tasks (the answer to the ladder page's task button, 800001, and to a task's claim, 800002):
		/// the task window shows them, opened by the first answer and refreshed by the next.
		/// </summary>
		private void OnLoadLadderTask(Message msg)
		{
			ResLoadLadderTaskMessage m = (ResLoadLadderTaskMessage)msg;
			V_LadderTasks = m.tasks;
			Model.F_UpdateLoadpointInfo(m.point);
			MU.UI.Boss.WinGatherTarget win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGatherTarget) as MU.UI.Boss.WinGatherTarget;
			if (win != null)
			{
				win.Refresh(m.tasks);
			}
			else
			{
				Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinGatherTarget, true, delegate (Core.Panel.BaseWindow view)
				{
					((MU.UI.Boss.WinGatherTarget)view).Refresh(m.tasks);
				});
			}
		}

		private void OnLadderRank(Message msg)
		{
			ResLadderRankMessage m = (ResLadderRankMessage)msg;
			int start = m.index;
			Model.F_RefreshRank(start, start + m.ranks.Count, Model.V_CurrentRankType, -1, m.ranks, start + m.ranks.Count);
		}

		/// <summary>
		/// An opponent is found (the answer to the ladder page's match, 800005): the ladder window shows him, and the
		/// client goes to the cross server with the ticket.
		/// </summary>
		private void OnLadderApply(Message msg)
		{
			ResLadderApplyMessage m = (ResLadderApplyMessage)msg;
			Model.V_CrossServerName = m.name;
			MU.UI.Boss.WinCrossServer win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCrossServer) as MU.UI.Boss.WinCrossServer;
			if (win != null)
			{
				win.RefreshLadderApply(m);
			}
			CorssServerLogin(m.ip, m.prot, m.ticket, m.backPassword, true);
		}

		private void OnReconnectCrossServer(Message msg)
		{
			ResReconnectCrossServerMessage m = (ResReconnectCrossServerMessage)msg;
			CorssServerLogin(m.ip, m.port, m.ticketId, m.password, true);
		}

		private void OnLoadPanel(Message msg)
		{
			Model.V_loadPanelInfo = (ResLoadPanelMessage)msg;
			// The ladder window asked for it when it opened (WinCrossServer.Awake).
			MU.UI.Boss.WinCrossServer win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCrossServer) as MU.UI.Boss.WinCrossServer;
			if (win != null)
			{
				win.RefreshLoadPanelMessage(Model.V_loadPanelInfo);
			}
		}

		private void OnLadderPointReward(Message msg)
		{
			Model.V_hasGetPointRewardList = ((ResLadderPointRewardMessage)msg).receivedAwards;
		}

		private void OnSeasonLadderScore(Message msg)
		{
			Model.V_ScoreInfo = (ResSeasonLadderScoreMessage)msg;
		}

		/// <summary>A ladder game ended: the result window shows until it is closed.</summary>
		private void OnLadderRoundVictory(Message msg)
		{
			V_LastRoundVictory = (ResLadderRoundVictoryMessage)msg;
			m_IsShowDone = true;
			Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServerDone, false, delegate (Core.Panel.BaseWindow w)
			{
				m_IsShowDone = w != null;
			});
		}

		private void OnCrossGuildScoreRank(Message msg)
		{
			V_CrossGuildScoreRank = (ResCrossGuildScoreRankMessage)msg;
			Model.Refresh(EM_CrossServerAllianceEventType.UpdateScoreRankInfo, V_CrossGuildScoreRank);
		}

		/// <summary>
		/// The cross guild war's rewards to hand out (the answer to the alliance page's reward button,
		/// 117006): the award window shows them with the members, as the guild fight's twin (752201) does.
		/// </summary>
		private void OnCrossGuildAwardsDeliveringPanel(Message msg)
		{
			ResCrossGuildAwardsDeliveringPanelMessage m = (ResCrossGuildAwardsDeliveringPanelMessage)msg;
			MU.UI.WinGuildAlliancefightAwardAllot win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGuildAlliancefightAwardAllot) as MU.UI.WinGuildAlliancefightAwardAllot;
			if (win)
			{
				win.refresh(m);
			}
			else
			{
				Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildAlliancefightAwardAllot, true, (Core.Panel.BaseWindow view) =>
				{
					MU.UI.WinGuildAlliancefightAwardAllot wv = view as MU.UI.WinGuildAlliancefightAwardAllot;
					wv.refresh(m);
				});
			}
		}

		private void OnCrossGuildRedPoint(Message msg)
		{
			ResCrossGuildRedPointMessage m = (ResCrossGuildRedPointMessage)msg;
			Model.F_SetCrossGuildAllianceRedByType(m.type, m.open);
		}

		private void OnGuildWarPanelInfo(Message msg)
		{
			V_GuildWarPanelInfo = (ResGuildWarPanelInfo)msg;
			Model.Refresh(EM_CrossServerAllianceEventType.UpdateGuildWarPanelInfo, V_GuildWarPanelInfo);
		}

		private void OnGuildWarRankInfo(Message msg)
		{
			V_GuildWarRankInfo = (ResGuildWarRankInfo)msg;
			Model.Refresh(EM_CrossServerAllianceEventType.UpdateGuildWarRankInfo, V_GuildWarRankInfo);
		}

		/// <summary>
		/// The cross guild war panel (ReqCrossGuildWarPanel) answers with the phase it is in: the wait for the war
		/// (time to its start, whether rewards can be handed out), the guilds of the alliance, the declarations,
		/// the matched fights. PanelCrossServerAliance shows the phase of the last one.
		/// </summary>
		private void OnCrossGuildWarRoutinePanel(Message msg)
		{
			ResCrossGuildWarRoutinePanelMessage m = (ResCrossGuildWarRoutinePanelMessage)msg;
			Model.Refresh(EM_CrossServerAllianceEventType.UpdateReadyInfo, m.beginTime, m.hasReward != 0);
		}

		private void OnCrossGuildWarGuildPanel(Message msg)
		{
			Model.Refresh(EM_CrossServerAllianceEventType.UpdateLvShowInfo, msg);
		}

		private void OnCrossGuildWarDeclarePanel(Message msg)
		{
			Model.Refresh(EM_CrossServerAllianceEventType.UpdateOpenFightInfo, msg);
		}

		private void OnCrossGuildWarMatchedPanel(Message msg)
		{
			Model.Refresh(EM_CrossServerAllianceEventType.UpdateFightInfo, msg);
		}

		/// <summary>The world servers (asked for with ReqVTables 800014) fill the cross-world list.</summary>
		private void OnVTables(Message msg)
		{
			Model.F_RefreshWorldServers(((ResVTablesMessage)msg).tables);
		}

		private void OnInvadePanel(Message msg)
		{
			Model.F_RefreshInvadePanelInfo(((ResInvadePanelMessage)msg).panelInfo);
		}
		#endregion

		#region cross login
		/// <summary>The key of the cross (light) connection, sent with its login (ReqCrossWorldLogin).</summary>
		private string m_CrossPassword = string.Empty;

		/// <summary>
		/// The cross server is ready: the ids in commands go over the second (light) connection while it is up,
		/// and that connection is opened to ip:port; once up it logs in with the password (F_ReqCrossWorldLogin).
		/// </summary>
		private void OnLoginReady(Message msg)
		{
			ResLoginReadyMessage m = (ResLoginReadyMessage)msg;
			m_CrossPassword = m.password ?? string.Empty;
			Model.V_CrossServerName = m.serverName;
			SocketManager.GetInstance().F_RefreshRirect(m.commands);
			LightSocket.F_GetInstance().F_Connect(m.ip, m.port, true);
		}

		/// <summary>The login of the light connection (the main one stays logged in on the home server).</summary>
		public void F_ReqCrossWorldLogin()
		{
			ReqCrossWorldLoginMessage msg = new ReqCrossWorldLoginMessage();
			UserModel user = BattleMgr.GetInstance().V_UserModel;
			if (user != null)
			{
				msg.userId = user.F_GetProperty(EM_Property.ACCOUNTID);
				msg.playerId = user.V_ID;
			}
			msg.password = m_CrossPassword;
			LightSocket.F_GetInstance().F_Send(msg, false);
		}

		/// <summary>True while a ladder result (WinCrossServerDone) is on screen.</summary>
		public bool F_GetShow()
		{
			return m_IsShowDone;
		}

		/// <summary>
		/// Goes to the cross server ip:port: the ticket and back password are kept on the user, the main socket is
		/// closed and reconnected there, and the connect sends the cross login (LoginNetLogic.F_ReqCrossLoginMessage).
		/// </summary>
		public void CorssServerLogin(string ip, int port, long ticket, string backPassword, bool isCross)
		{
			UserModel user = BattleMgr.GetInstance().V_UserModel;
			if (user != null)
			{
				user.F_SetProperty(EM_Property.TICKET, ticket);
				user.v_password = backPassword ?? string.Empty;
			}
			LoginMgr.GetInstance().isCrossServerLogin = isCross;
			SocketManager.GetInstance().F_CloseSocketCon(false);
			SocketManager.GetInstance().F_InitSocketCon(ip, port, false);
		}

		/// <summary>
		/// Back to the home server (type 1 = from a ladder / cross server, 2 = from the Titans war): reconnect to the
		/// selected server; the connect sends the back login with the kept password.
		/// </summary>
		public void LoginBack(int type)
		{
			LoginMgr.GetInstance().isCrossServerLoginBack = type;
			MU.Scence.GameLogin.Model.ServerItem item = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem;
			SocketManager.GetInstance().F_CloseSocketCon(false);
			if (item != null)
			{
				SocketManager.GetInstance().F_InitSocketCon(item.domain, item.port, false);
			}
		}

		public void F_QuitAttack()
		{
			LoginBack(1);
		}

		/// <summary>Cross world: the chosen world server's play is asked for over the cross (light) socket.</summary>
		public void F_SelWorldServer(int serverId)
		{
			F_ReqEnterApplyMessage(serverId, 2, 0);
		}
		#endregion

		#region requests
		/// <summary>Applies to a cross play: gameId is the play (2 cross hall, 4/5 island, 7 oblivion), subtype its dungeon.</summary>
		public void F_ReqEnterApplyMessage(int serverId, int gameId, int subtype)
		{
			ReqEnterApplyMessage msg = new ReqEnterApplyMessage();
			msg.serverId = serverId;
			msg.gameId = gameId;
			msg.subtype = subtype;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>Already on a cross server: the play is changed there (the apply goes over the light socket).</summary>
		public void F_ChangePlayType(int gameId, int subtype = 0)
		{
			ReqEnterApplyMessage msg = new ReqEnterApplyMessage();
			msg.gameId = gameId;
			msg.subtype = subtype;
			LightSocket.F_GetInstance().F_Send(msg, true);
		}

		public void ReqLadderApplyMessage()
		{
			ReqLadderApplyMessage msg = new ReqLadderApplyMessage();
			// "gid_platform" of the logged-in account.
			msg.gidPlatform = LoginMgr.GetInstance().V_AccoutInfo.V_Gid + "_" + LoginMgr.GetInstance().V_AccoutInfo.V_PlatForm;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void ReqLoadPanelMessage() { SocketManager.GetInstance().F_SendMsg(new ReqLoadPanelMessage()); }
		public void ReqLoadLadderTaskMessage() { SocketManager.GetInstance().F_SendMsg(new ReqLoadLadderTaskMessage()); }
		public void ReqLadderBuyCount() { SocketManager.GetInstance().F_SendMsg(new ReqLadderBuyCountMessage()); }

		public void ReqLadderTaskRewardMessage(int qid)
		{
			ReqLadderTaskRewardMessage msg = new ReqLadderTaskRewardMessage();
			msg.qid = qid;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqCrossGuildWarPanelMessage() { SocketManager.GetInstance().F_SendMsg(new ReqCrossGuildWarPanelMessage()); }
		public void F_ReqCrossGuildScoreRankMessage() { SocketManager.GetInstance().F_SendMsg(new ReqCrossGuildScoreRankMessage()); }
		public void F_ReqCrossGuildAwardsDeliveringPanelMessage() { SocketManager.GetInstance().F_SendMsg(new ReqCrossGuildAwardsDeliveringPanelMessage()); }
		public void F_ReqGuildWarPanelInfo() { SocketManager.GetInstance().F_SendMsg(new ReqGuildWarPanelInfo()); }
		public void F_ReqGuildWarRankInfo() { SocketManager.GetInstance().F_SendMsg(new ReqGuildWarRankInfo()); }
		public void F_ReqCrossGuildWarDungeonExit() { SocketManager.GetInstance().F_SendMsg(new ReqCrossGuildWarDungeonExit()); }

		public void F_ReqCrossGuildDeclareWarMessage(long targetGuild, int bookScore)
		{
			ReqCrossGuildDeclareWarMessage msg = new ReqCrossGuildDeclareWarMessage();
			msg.targetGuild = targetGuild;
			msg.bookScore = bookScore;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqCrossGuildDeliverAwardsMessage(long playerId, long rewardId)
		{
			ReqCrossGuildDeliverAwardsMessage msg = new ReqCrossGuildDeliverAwardsMessage();
			msg.playerId = playerId;
			msg.rewardId = rewardId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqViewGuildSubscriberMessage(long guildId)
		{
			ReqViewGuildSubscriberMessage msg = new ReqViewGuildSubscriberMessage();
			msg.guildId = guildId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}
		#endregion
	}
}
