using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Boss
{
	/// <summary>
	/// Endless challenge (sky city) tab of the challenge window. The panel reply
	/// (ResEndlessChallengePanel: the highest floor passed, and whether it was passed for the
	/// first time) reaches it through WinChallenge, which also replays a reply that came before
	/// the tab. It shows the floor reached and the next floor (the dungeon after maxId) with
	/// its level, rewards and first-pass mark; the challenge button enters that floor, the drop
	/// button shows its drops.
	/// </summary>
	public class PanelChallenge : BaseTabPanel
	{
		[SerializeField]
		private UILabel m_CurFloorLabel;
		[SerializeField]
		private UILabel m_NextNameLabel;
		[SerializeField]
		private UILabel m_NextLevelLabel;
		[SerializeField]
		private UILabel m_RewardLabel;
		[SerializeField]
		private GameObject m_FirstPassMark;
		[SerializeField]
		private UIButton m_ChallengeBtn;
		[SerializeField]
		private GameObject m_AllPassTip;

		private ResEndlessChallengePanelMessage m_Msg;
		private CDungeonBase m_NextCfg;

		void Start()
		{
			if (m_ChallengeBtn != null)
			{
				EventDelegate.Set(m_ChallengeBtn.onClick, OnClickChallenge);
			}
			WinChallenge win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinChallenge) as WinChallenge;
			if (win != null)
			{
				win.setchild(this);
			}
			Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(new ReqEndlessChallengePanelMessage());
		}

		public void refresh(ResEndlessChallengePanelMessage msg)
		{
			m_Msg = msg;
			if (msg == null)
			{
				return;
			}
			CDungeonBase cur = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(msg.maxId);
			if (m_CurFloorLabel != null)
			{
				m_CurFloorLabel.text = cur != null ? cur.q_name : string.Empty;
			}
			m_NextCfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(msg.maxId + 1);
			bool hasNext = m_NextCfg != null;
			if (m_NextNameLabel != null)
			{
				m_NextNameLabel.text = hasNext ? m_NextCfg.q_name : string.Empty;
			}
			if (m_NextLevelLabel != null)
			{
				m_NextLevelLabel.text = hasNext ? m_NextCfg.q_level_min.ToString() : string.Empty;
			}
			if (m_RewardLabel != null)
			{
				m_RewardLabel.text = hasNext ? m_NextCfg.q_reward_show : string.Empty;
			}
			if (m_FirstPassMark != null)
			{
				m_FirstPassMark.SetActive(msg.firstPassedS);
			}
			if (m_AllPassTip != null)
			{
				m_AllPassTip.SetActive(!hasNext);
			}
			refreshCount();
		}

		/// <summary>
		/// The challenge button follows the player's level against the next floor's.
		/// </summary>
		public void refreshCount()
		{
			if (m_ChallengeBtn == null)
			{
				return;
			}
			int level = BattleMgr.GetInstance().V_UserModel.V_Level;
			m_ChallengeBtn.isEnabled = m_NextCfg != null && level >= m_NextCfg.q_level_min;
		}

		void OnClickChallenge()
		{
			if (m_NextCfg == null)
			{
				return;
			}
			DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_NextCfg.q_dungeonid);
		}

		public void OnClickDrop()
		{
			if (m_NextCfg == null)
			{
				return;
			}
			int id = m_NextCfg.q_dungeonid;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinChallengeDrop, false, delegate (BaseWindow win)
			{
				WinChallengeDrop drop = win as WinChallengeDrop;
				if (drop != null)
				{
					drop.Refresh(id);
				}
			});
		}
	}
}
