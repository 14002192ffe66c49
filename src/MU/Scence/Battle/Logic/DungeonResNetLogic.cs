using System;
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// The dungeon replies whose handling the project's files show, routed to them: the dungeon model (lost tower,
	/// twilight temple, magic hollow, Angmar, elite progress), the user's cached dungeon/athena state plus the events the sacred-city
	/// panels listen to, the main UI's dungeon detail panel, the player's dungeon records, the temple result window
	/// and the dungeon (floor) result window (WinMagicHollowDone: success 700063, failure 700065); the raid result
	/// (700197, WinMopUpResult) and the grades and first clears the raid conditions read (700198).
	/// (DungeonNetLogic, which sends the dungeon requests, registers no replies.) Registered once by F_Init, called from
	/// the activities managers' start (BattleMgr.InitActivitiesMgrs).
	/// </summary>
	public class DungeonResNetLogic
	{
		private static DungeonResNetLogic m_Instance;

		/// <summary>
		/// Registers the handlers once (later calls do nothing).
		/// </summary>
		public static void F_Init()
		{
			if (m_Instance != null)
			{
				return;
			}
			m_Instance = new DungeonResNetLogic();
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(128200, typeof(ResLostTowerInfoMessage), m_Instance.OnLostTowerInfo);
			pool.F_Register(134201, typeof(ResTempleInfoMessage), m_Instance.OnTempleInfo);
			pool.F_Register(134202, typeof(ResTempleWinMessage), m_Instance.OnTempleWin);
			pool.F_Register(135203, typeof(ResWonderIslandPanelMessage), m_Instance.OnWonderIslandPanel);
			pool.F_Register(700061, typeof(ResAngmarPanelMessage), m_Instance.OnAngmarPanel);
			pool.F_Register(700023, typeof(ResDungeonMessage), m_Instance.OnDungeon);
			pool.F_Register(700080, typeof(ResRingDungeonMessage), m_Instance.OnRingDungeon);
			pool.F_Register(700082, typeof(ResEquipRefineMessage), m_Instance.OnEquipRefineDungeon);
			pool.F_Register(700193, typeof(ResAthenaDamageRankInfoMessage), m_Instance.OnAthenaDamageRank);
			pool.F_Register(700195, typeof(ResAthenaMonsterInfoMessage), m_Instance.OnAthenaMonsterInfo);
			pool.F_Register(700196, typeof(ResCommonTowerDefenseReady2CreateMonsterMessage), m_Instance.OnTowerDefenseCreateMonster);
			pool.F_Register(701201, typeof(ResEndlessChallengePanelMessage), m_Instance.OnEndlessChallengePanel);
			pool.F_Register(700038, typeof(ResElitePanelMessage), m_Instance.OnElitePanel);
			pool.F_Register(700039, typeof(ResEliteSuccessMessage), m_Instance.OnEliteSuccess);
			pool.F_Register(700028, typeof(ResLoadPlayerDungoenMessage), m_Instance.OnLoadPlayerDungeon);
			pool.F_Register(142201, typeof(ResOblivionInfoMessage), m_Instance.OnOblivionInfo);
			pool.F_Register(700063, typeof(ResDungeonSuccessMessage), m_Instance.OnDungeonSuccess);
			pool.F_Register(700065, typeof(ResDungeonFailedMessage), m_Instance.OnDungeonFailed);
			pool.F_Register(700197, typeof(ResDungeonRaidMessage), m_Instance.OnDungeonRaid);
			pool.F_Register(700198, typeof(ResDungeonAppraiseMessage), m_Instance.OnDungeonAppraise);
		}

		/// <summary>
		/// The elite challenge's progress (asked for at every login): the model's cleared layer and the layer being
		/// challenged, which the rune pages read.
		/// </summary>
		private void OnElitePanel(Message msg)
		{
			ResElitePanelMessage info = (ResElitePanelMessage)msg;
			DungeonMgr.GetInstance().V_Model.F_RefreshEliteDungeonInfo(info.maxEliteId, info.challengingEliteId);
		}

		/// <summary>
		/// Elite challenge floor won: the result window (opened if needed) shows the drops.
		/// </summary>
		private void OnEliteSuccess(Message msg)
		{
			ResEliteSuccessMessage info = (ResEliteSuccessMessage)msg;
			ShowInWin<WinEliteDungeonDone>(EM_WinType.WinEliteDungeonDone, false, done => done.F_Refresh(info));
		}

		/// <summary>
		/// Hands a result to its window: the open one, or the one opened for it (F_ShowWin calls back only
		/// for a window it opens).
		/// </summary>
		private static void ShowInWin<T>(EM_WinType pType, bool pFullScreen, Action<T> pShow) where T : BaseWindow
		{
			T win = UIManager.GetInstance().F_GetWindowByType(pType) as T;
			if (win != null)
			{
				pShow(win);
				return;
			}
			UIManager.GetInstance().F_ShowWin(pType, pFullScreen, delegate (BaseWindow view)
			{
				T done = view as T;
				if (done != null)
				{
					pShow(done);
				}
			});
		}

		/// <summary>
		/// The player's dungeon records (attempts left, best exp, cleared), kept by dungeon group as the dungeon
		/// windows read them (F_GetDungeonRecordByGroupId).
		/// </summary>
		private void OnLoadPlayerDungeon(Message msg)
		{
			ResLoadPlayerDungoenMessage info = (ResLoadPlayerDungoenMessage)msg;
			DungeonModel model = DungeonMgr.GetInstance().V_Model;
			model.V_DungeonRecord.Clear();
			for (int i = 0; i < info.beans.Count; i++)
			{
				model.V_DungeonRecord[info.beans[i].q_group] = info.beans[i];
			}
		}

		/// <summary>
		/// The lost world's panel (PanelLostWorld asked for it): the buff's arise and end times for its countdown.
		/// </summary>
		private void OnOblivionInfo(Message msg)
		{
			ResOblivionInfoMessage info = (ResOblivionInfoMessage)msg;
			DungeonMgr.GetInstance().V_Model.F_RefreshLostWorldPanelInfo(info.buffAriseTime, info.buffEndTime);
		}

		/// <summary>
		/// A dungeon (floor) won: the result window (opened if needed) shows the time, rating and rewards.
		/// </summary>
		private void OnDungeonSuccess(Message msg)
		{
			ResDungeonSuccessMessage info = (ResDungeonSuccessMessage)msg;
			ShowInWin<WinMagicHollowDone>(EM_WinType.WinMagicHollowDone, true, done => done.F_ShowSuccess(info));
		}

		/// <summary>
		/// A raid done: its result window (opened if needed) shows the exp, soul and items.
		/// </summary>
		private void OnDungeonRaid(Message msg)
		{
			ResDungeonRaidMessage info = (ResDungeonRaidMessage)msg;
			ShowInWin<WinMopUpResult>(EM_WinType.WinMopUpResult, false, done => done.F_Refresh(info));
		}

		/// <summary>
		/// The grades reached in dungeons and this week's first clears, which the raid conditions check
		/// (RaidCallBack.OnRaidButtonClick).
		/// </summary>
		private void OnDungeonAppraise(Message msg)
		{
			ResDungeonAppraiseMessage info = (ResDungeonAppraiseMessage)msg;
			DungeonModel model = DungeonMgr.GetInstance().V_Model;
			model.V_DungeonAppraiseList = info.appraiseInfo;
			model.V_FirstCompletes = info.firstCompletes;
		}

		/// <summary>
		/// A dungeon lost: the model announces it and the result window (opened if needed) shows the failure.
		/// </summary>
		private void OnDungeonFailed(Message msg)
		{
			int dungeonId = ((ResDungeonFailedMessage)msg).dungeonId;
			DungeonMgr.GetInstance().V_Model.F_DungeonFail();
			ShowInWin<WinMagicHollowDone>(EM_WinType.WinMagicHollowDone, true, done => done.F_ShowFail(dungeonId));
		}

		/// <summary>
		/// Endless challenge (sky city) panel: kept by the challenge window for its tab.
		/// </summary>
		private void OnEndlessChallengePanel(Message msg)
		{
			MU.UI.Boss.WinChallenge win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinChallenge) as MU.UI.Boss.WinChallenge;
			if (win != null)
			{
				win.refresh((ResEndlessChallengePanelMessage)msg);
			}
		}

		private static MainUIView MainUI
		{
			get { return UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView; }
		}

		private void OnLostTowerInfo(Message msg)
		{
			DungeonMgr.GetInstance().V_Model.F_RefreshLostTowerInfo((ResLostTowerInfoMessage)msg);
		}

		private void OnTempleInfo(Message msg)
		{
			DungeonMgr.GetInstance().V_Model.F_RefreshTwTempleInfo((ResTempleInfoMessage)msg);
		}

		/// <summary>
		/// Temple result: shown in the temple result window (opened if needed).
		/// </summary>
		private void OnTempleWin(Message msg)
		{
			ResTempleWinMessage info = (ResTempleWinMessage)msg;
			ShowInWin<WinTwillightTempleDone>(EM_WinType.WinTwillightTempleDone, true, done => done.F_Refresh(info));
		}

		private void OnWonderIslandPanel(Message msg)
		{
			DungeonMgr.GetInstance().V_Model.F_RefreshMagicHollowInfo((ResWonderIslandPanelMessage)msg);
		}

		/// <summary>
		/// The Angmar panel (the answer to 700247): kept in the model's panel data, which WinAngmar reads when it refreshes.
		/// </summary>
		private void OnAngmarPanel(Message msg)
		{
			AngmarPanelBean bean = ((ResAngmarPanelMessage)msg).bean;
			AngmarPanelData data = DungeonMgr.GetInstance().V_Model.v_angmarPanelData;
			data.v_point = bean.point;
			data.v_enter = bean.enter;
			data.v_open = bean.open;
			data.v_reward = bean.reward;
			DungeonMgr.GetInstance().V_Model.F_RefreshAngmarPanel();
		}

		/// <summary>
		/// Dungeon progress: kept on the user for panels that open later, raised for the open ones, and shown in
		/// the main UI's dungeon detail.
		/// </summary>
		private void OnDungeon(Message msg)
		{
			ResDungeonMessage info = (ResDungeonMessage)msg;
			BattleMgr.GetInstance().V_UserModel.V_ResDungeonMessage = info;
			EventMgr.GetInstance().RaiseEvent(EM_EventType.DungeonMessage.ToString(), info);
			MainUIView main = MainUI;
			if (main != null && info.dungeonBean != null)
			{
				main.F_RefreshDungeonInfo(info.dungeonBean);
			}
		}

		private void OnRingDungeon(Message msg)
		{
			MainUIView main = MainUI;
			if (main != null && main.V_DungeonDetail != null)
			{
				main.V_DungeonDetail.gameObject.SetActive(true);
				main.V_DungeonDetail.F_RefreshRingDungeon((ResRingDungeonMessage)msg);
			}
		}

		private void OnEquipRefineDungeon(Message msg)
		{
			MainUIView main = MainUI;
			if (main != null && main.V_DungeonDetail != null)
			{
				main.V_DungeonDetail.gameObject.SetActive(true);
				main.V_DungeonDetail.F_RefreshMaterialDungeon((ResEquipRefineMessage)msg);
			}
		}

		private void OnAthenaDamageRank(Message msg)
		{
			ResAthenaDamageRankInfoMessage info = (ResAthenaDamageRankInfoMessage)msg;
			BattleMgr.GetInstance().V_UserModel.V_ResAthenaDamageRankInfoMessage = info;
			EventMgr.GetInstance().RaiseEvent(EM_EventType.AthenaDamageRankInfoMessage.ToString(), info);
		}

		private void OnAthenaMonsterInfo(Message msg)
		{
			EventMgr.GetInstance().RaiseEvent(EM_EventType.AthenaMonsterInfoMessage.ToString(), msg);
		}

		private void OnTowerDefenseCreateMonster(Message msg)
		{
			EventMgr.GetInstance().RaiseEvent(EM_EventType.CommonTowerDefenseReady2CreateMonsterMessage.ToString(), msg);
		}
	}
}
