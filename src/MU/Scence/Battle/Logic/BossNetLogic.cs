namespace MU.Scence.Battle.Logic
{
	using System.Collections.Generic;
	using Core.Net.Sockets;
	using Core.Panel;
	using MU.Common;
	using MU.Data.Config;
	using MU.Data.Net;
	using MU.Define;
	using MU.Manager;
	using MU.UI.Boss;

	/// <summary>
	/// Network side of the world bosses (MonsterBossMgr): boss death times and follow lists (main map set and the
	/// island "2" set), loot logs, kill logs and the boss home. Each reply updates MonsterBossMgr and then the open
	/// boss window (WinMonsterBoss) redraws the panel it holds.
	/// </summary>
	public class BossNetLogic
	{
		/// <summary>Kill log of the boss last asked for (ReqBossKillLog), newest last.</summary>
		public int V_KillLogBossId;
		public List<CBossKillInfo> V_KillLogs = new List<CBossKillInfo>();
		/// <summary>Boss home panel: boss model id -> (dead, revive time).</summary>
		public List<BHPanelBean> V_BossHomePanel = new List<BHPanelBean>();
		public int V_BossHomeBaseId;
		public int V_BossHomeFocusId;

		public void F_InitEvent()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(144209, typeof(ResBossInfoMessage), OnBossInfo);
			pool.F_Register(144229, typeof(ResIslandBossInfoMessage), OnIslandBossInfo);
			pool.F_Register(144212, typeof(ResBossMapInfoMessage), OnBossMapInfo);
			pool.F_Register(144213, typeof(ResBossAttentionMessage), OnBossAttention);
			pool.F_Register(144214, typeof(ResBossDeathMessage), OnBossDeath);
			pool.F_Register(144210, typeof(ResBossDropLogMessage), OnBossDropLog);
			pool.F_Register(144227, typeof(ResIslandBossDropLogMessage), OnIslandBossDropLog);
			pool.F_Register(144203, typeof(ResBossDropLogChangeMessage), OnBossDropLogChange);
			pool.F_Register(144204, typeof(ResBossKillLogMessage), OnBossKillLog);
			pool.F_Register(504000, typeof(ResMapBossInfoMessage), OnMapBossInfo);
			pool.F_Register(114112, typeof(ResQueryBossListResultMessage), OnQueryBossList);
			pool.F_Register(700085, typeof(ResBossHomePanelMessage), OnBossHomePanel);
			pool.F_Register(700086, typeof(ResBossHomeInfoMessage), OnBossHomeInfo);
			pool.F_Register(700087, typeof(ResBossHomeFocusMessage), OnBossHomeFocus);
		}

		private static MonsterBossMgr Mgr
		{
			get { return MonsterBossMgr.GetInstance(); }
		}

		private static WinMonsterBoss BossWin
		{
			get { return UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMonsterBoss) as WinMonsterBoss; }
		}

		private static void RefreshBossInfos()
		{
			WinMonsterBoss win = BossWin;
			if (win != null) win.F_RefreshBossInfos();
		}

		private static void RefreshDropLogs()
		{
			WinMonsterBoss win = BossWin;
			if (win != null) win.F_RefreshDropLogs();
		}

		#region handlers
		/// <summary>Full state of the main bosses: followed ids and death times (0 = alive).</summary>
		private void OnBossInfo(Message msg)
		{
			ResBossInfoMessage m = (ResBossInfoMessage)msg;
			Mgr.F_SetAttentionList(new List<int>(m.attentions));
			Mgr.F_ClearDeadTimeDict();
			foreach (BossDeathLog log in m.logs) Mgr.F_SetMonsterBossTime(log.id, log.time);
			RefreshBossInfos();
		}

		private void OnIslandBossInfo(Message msg)
		{
			ResIslandBossInfoMessage m = (ResIslandBossInfoMessage)msg;
			Mgr.F_SetAttentionList2(new List<int>(m.attentions));
			Mgr.F_ClearDeadTimeDict2();
			foreach (BossDeathLog log in m.logs) Mgr.F_SetMonsterBossTime2(log.id, log.time);
			RefreshBossInfos();
		}

		private void OnBossMapInfo(Message msg)
		{
			foreach (BossDeathLog log in ((ResBossMapInfoMessage)msg).logs) Mgr.F_SetMonsterBossTime(log.id, log.time);
			RefreshBossInfos();
		}

		/// <summary>type 1 = now followed, 0 = no longer followed.</summary>
		private void OnBossAttention(Message msg)
		{
			ResBossAttentionMessage m = (ResBossAttentionMessage)msg;
			List<int> list = Mgr.V_AttentionList;
			if (m.type == 1)
			{
				if (!list.Contains(m.bossId)) list.Add(m.bossId);
			}
			else
			{
				list.Remove(m.bossId);
			}
			RefreshBossInfos();
		}

		private void OnBossDeath(Message msg)
		{
			ResBossDeathMessage m = (ResBossDeathMessage)msg;
			Mgr.F_SetMonsterBossTime(m.log.id, m.log.time);
			RefreshBossInfos();
		}

		private void OnMapBossInfo(Message msg)
		{
			ResMapBossInfoMessage m = (ResMapBossInfoMessage)msg;
			for (int i = 0; i < m.bossIds.Count && i < m.bossReviveTime.Count; i++)
			{
				Mgr.F_SetMonsterBossTime(m.bossIds[i], m.bossReviveTime[i]);
			}
			RefreshBossInfos();
		}

		/// <summary>The bosses alive on the map: all others keep their times, these are set alive.</summary>
		private void OnQueryBossList(Message msg)
		{
			foreach (int id in ((ResQueryBossListResultMessage)msg).monsterModelId) Mgr.F_SetMonsterBossTime(id, 0);
			RefreshBossInfos();
		}

		private void OnBossDropLog(Message msg)
		{
			Mgr.F_SetBossDropList(ToDropInfos(((ResBossDropLogMessage)msg).logs));
			RefreshDropLogs();
		}

		private void OnIslandBossDropLog(Message msg)
		{
			Mgr.F_SetBossDropList2(ToDropInfos(((ResIslandBossDropLogMessage)msg).logs));
			WinServermap map = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinServermap) as WinServermap;
			if (map != null) map.F_RefreshDropLogs2();
		}

		/// <summary>One log replaced: delIdx removed (if in range), the new log put at newIdx.</summary>
		private void OnBossDropLogChange(Message msg)
		{
			ResBossDropLogChangeMessage m = (ResBossDropLogChangeMessage)msg;
			Mgr.F_RemoveBossDropItemByIdx(m.delIdx);
			if (m.log != null) Mgr.F_InsertBossDropLog(m.newIdx, ToDropInfo(m.log));
			RefreshDropLogs();
		}

		private void OnBossKillLog(Message msg)
		{
			ResBossKillLogMessage m = (ResBossKillLogMessage)msg;
			V_KillLogBossId = m.bossId;
			V_KillLogs.Clear();
			foreach (BossKillLog log in m.logs)
			{
				CBossKillInfo info = new CBossKillInfo();
				info.V_KillerName = log.player ?? string.Empty;
				info.V_KillTime = log.time;
				V_KillLogs.Add(info);
			}
			RefreshBossInfos();
			MU.UI.Boss.BossInfoTip tip = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.BossInfoTip) as MU.UI.Boss.BossInfoTip;
			if (tip != null) tip.F_RefreshLogs();
		}

		private void OnBossHomePanel(Message msg)
		{
			V_BossHomePanel = ((ResBossHomePanelMessage)msg).beans;
			foreach (BHPanelBean b in V_BossHomePanel) Mgr.F_SetMonsterBossTime(b.modelId, b.dead != 0 ? b.reviveTime : 0);
			RefreshBossInfos();
		}

		private void OnBossHomeInfo(Message msg)
		{
			BHomeBean bean = ((ResBossHomeInfoMessage)msg).bean;
			V_BossHomeBaseId = bean == null ? 0 : bean.baseId;
		}

		/// <summary>
		/// A followed boss of the boss home is up: the main UI's boss-home shortcut tip offers to go to it.
		/// </summary>
		private void OnBossHomeFocus(Message msg)
		{
			V_BossHomeFocusId = ((ResBossHomeFocusMessage)msg).modelId;
			MU.UI.MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MU.UI.MainUIView;
			if (mainUI != null && mainUI.V_PanelMainUITip != null)
			{
				mainUI.V_PanelMainUITip.F_ShowHomeBoss(V_BossHomeFocusId);
			}
		}
		#endregion

		/// <summary>A loot log line: the system message of its notice type filled with the players, values and items.</summary>
		public static CBossDropInfo ToDropInfo(BossDropLog log)
		{
			CBossDropInfo info = new CBossDropInfo();
			info.V_IsTop = log.top == 1;
			string template = string.Empty;
			CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(log.noticType);
			if (cfg != null) template = cfg.q_system_message;
			info.V_Log = Util.F_ParseStr(template, log.player, log.item, new List<MapInfoParam>(), log.values);
			info.V_Info.V_goods = log.item;
			return info;
		}

		private static List<CBossDropInfo> ToDropInfos(List<BossDropLog> logs)
		{
			List<CBossDropInfo> list = new List<CBossDropInfo>();
			foreach (BossDropLog log in logs) list.Add(ToDropInfo(log));
			return list;
		}

		#region requests
		public void F_ReqBossInfo()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqBossInfoMessage());
		}

		public void F_ReqBossDropLog()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqBossDropLogMessage());
		}

		/// <summary>val true = follow the boss (type 1), false = stop following (type 0).</summary>
		public void F_ReqBossAttention(int bossId, bool val)
		{
			ReqBossAttentionMessage msg = new ReqBossAttentionMessage();
			msg.bossId = bossId;
			msg.type = (byte)(val ? 1 : 0);
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqBossKillLog(int bossId)
		{
			ReqBossKillLogMessage msg = new ReqBossKillLogMessage();
			msg.bossId = bossId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqKarimaQuitMessage()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqKarimaQuitMessage());
		}

		public void F_ReqQuitBossHome()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqDidQuitBossHomeMessage());
		}
		#endregion
	}
}
