/*
 * Turns the server's achievement replies into updates of AchievementMgr's model and of an
 * unclaimed-reward count, and sends the matching requests through SocketManager. The constructor
 * registers the five reply handlers with MessagePool. ResAchievementInfo rebuilds the model's full
 * achievement set. Completion and reward replies change the count one step at a time.
 * ResAchievementHasReward replaces the count with the server's total.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.UI;
using MU.UI.Achievement;
using MU.UI.SystemTip;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// Achievement messages (720507-720513) into AchievementMgr.V_Model. Like the other NetLogics
	/// AchievementMgr holds without an init call, the constructor registers the handlers.
	/// </summary>
	public class AchievementNetLogic
	{
		/// <summary>
		/// Achievements with a reward waiting (ResAchievementHasReward), for the main-UI red dot.
		/// </summary>
		public int V_UnClaimedNum { get; private set; }

		public AchievementNetLogic()
		{
			F_InitEvent();
		}

		public void F_InitEvent()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(720507, typeof(ResAchievementInfoMessage), ResAchievementInfo);
			pool.F_Register(720508, typeof(ResAchievementRewardMessage), ResAchievementReward);
			pool.F_Register(720510, typeof(ResAchievementCompleteMessage), ResAchievementComplete);
			pool.F_Register(720511, typeof(ResAchievementHasRewardMessage), ResAchievementHasReward);
			pool.F_Register(720513, typeof(ResAchievementHasCompleteMessage), ResAchievementHasComplete);
		}

		/// <summary>
		/// Read through the AchievementMgr singleton on every access, so each handler writes into
		/// whatever model the manager holds at that moment.
		/// </summary>
		private Model.AchievementModel V_Model { get { return AchievementMgr.GetInstance().V_Model; } }

		private void ResAchievementInfo(Message pMsg)
		{
			ResAchievementInfoMessage msg = (ResAchievementInfoMessage)pMsg;
			// Keyed by achievenmentId; if an id appears twice in infos, the later entry overwrites
			// the earlier one.
			Dictionary<int, CAchieveData> dict = new Dictionary<int, CAchieveData>();
			for (int i = 0; i < msg.infos.Count; i++)
			{
				dict[msg.infos[i].achievenmentId] = new CAchieveData(msg.infos[i]);
			}
			V_Model.F_InitAllAchieveInfos(dict, msg.lastIds, msg.total);
		}

		private void ResAchievementReward(Message pMsg)
		{
			ResAchievementRewardMessage msg = (ResAchievementRewardMessage)pMsg;
			// The guard keeps the count from going below zero; at 0, a reward reply leaves it at 0
			// while the model is still updated.
			if (V_UnClaimedNum > 0)
			{
				V_UnClaimedNum--;
			}
			V_Model.F_GetAwardSuccess(msg.achievementId);
		}

		/// <summary>
		/// An achievement was reached: its data is updated and a toast shows it.
		/// </summary>
		private void ResAchievementComplete(Message pMsg)
		{
			ResAchievementCompleteMessage msg = (ResAchievementCompleteMessage)pMsg;
			if (msg.info == null)
			{
				return;
			}
			V_Model.F_CompleteAchievement(msg.info);
			// If the model has no entry for this id, the achievement is built from the message
			// itself, so the recent list and the toast always receive data.
			CAchieveData data = V_Model.F_GetAchieveData(msg.info.achievenmentId) ?? new CAchieveData(msg.info);
			V_Model.V_RecentAchieve.Add(data);
			// Only an achievement that is complete but not yet rewarded (complete 1, reward 0)
			// adds one to the unclaimed count.
			if (msg.info.complete == 1 && msg.info.reward == 0)
			{
				V_UnClaimedNum++;
			}
			// SystemAchieveTips reads the second parameter as the achievement itself.
			UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemAchieveTips, new object[] { null, data }, false, true);
		}

		private void ResAchievementHasReward(Message pMsg)
		{
			ResAchievementHasRewardMessage msg = (ResAchievementHasRewardMessage)pMsg;
			// The server's number overwrites the count, which undoes any difference left by the
			// local increments and decrements.
			V_UnClaimedNum = msg.num;
		}

		/// <summary>
		/// Whether this player also has the achievement another player showed (WinCheckAchieveTip).
		/// </summary>
		private void ResAchievementHasComplete(Message pMsg)
		{
			ResAchievementHasCompleteMessage msg = (ResAchievementHasCompleteMessage)pMsg;
			WinCheckAchieveTip win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCheckAchieveTip) as WinCheckAchieveTip;
			// The reply is dropped if the window is not open or the message has no info.
			if (win != null && msg.info != null)
			{
				win.AddPlayerOtherInfo(msg.info.complete == 1, msg.info.time);
			}
		}

		public void F_ReqAchievementInfos()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqAchievementInfoMessage());
		}

		public void F_ReqAchievementReward(int pAchievementId)
		{
			ReqAchievementRewardMessage msg = new ReqAchievementRewardMessage();
			msg.achievementId = pAchievementId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqCheckPlayerAchieve(int pAchievementId)
		{
			ReqAchievementHasCompleteMessage msg = new ReqAchievementHasCompleteMessage();
			msg.achievementId = pAchievementId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqUnClaimedReward()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqAchievementHasRewardMessage());
		}
	}
}
