/*
 * Shows the result of an elite challenge floor and then leaves it after a countdown. F_Refresh
 * rebuilds the item list, shows the heart pieces and arms a one-second repeating timer. The
 * countdown length comes from the current dungeon's config. OnTimer counts that down and calls
 * OnClickExit at zero. m_Timer is the one shared handle, so ClearTimer runs before each new timer
 * and on destroy.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Result window of an elite challenge floor (ResEliteSuccess): the dropped items and the
	/// heart pieces won (q_eheartpiece), then an exit countdown of the dungeon's
	/// q_finish_countdown; the exit button, or the end of the countdown, quits the dungeon.
	/// </summary>
	public class WinEliteDungeonDone : Core.Panel.BaseWindow
	{
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;
		[SerializeField]
		private UILabel m_HeartPieceLabel;
		[SerializeField]
		private UILabel m_ExitLabel;

		private List<DungeonDoneItem> m_Items = new List<DungeonDoneItem>();
		/// <summary>
		/// Handle of the TimerHeap countdown; 0 while none runs.
		/// </summary>
		private uint m_Timer;
		private int m_CountDown;

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinEliteDungeonDone;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		protected override void OnDestroy()
		{
			ClearTimer();
			base.OnDestroy();
		}

		public void F_Refresh(ResEliteSuccessMessage info)
		{
			if (info == null)
			{
				return;
			}
			// Items from an earlier result are destroyed first, so refreshing twice does not stack
			// icons.
			for (int i = 0; i < m_Items.Count; i++)
			{
				Destroy(m_Items[i].gameObject);
			}
			m_Items.Clear();
			if (info.dropInfo != null && m_Grid != null && m_ItemPrefab != null)
			{
				for (int i = 0; i < info.dropInfo.Count; i++)
				{
					GameObject go = Instantiate(m_ItemPrefab);
					go.SetActive(true);
					go.transform.parent = m_Grid.transform;
					go.transform.localScale = Vector3.one;
					go.transform.localPosition = Vector3.zero;
					DungeonDoneItem item = go.GetComponent<DungeonDoneItem>();
					if (item != null)
					{
						item.F_Refresh(info.dropInfo[i]);
						item.F_SetNum(info.dropInfo[i].num);
						m_Items.Add(item);
					}
				}
				m_Grid.Reposition();
			}
			if (m_HeartPieceLabel != null)
			{
				m_HeartPieceLabel.text = info.q_eheartpiece ?? string.Empty;
			}
			CDungeonBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId);
			// Cleared before re-arming, so a second refresh leaves only one timer ticking.
			ClearTimer();
			if (cfg != null && cfg.q_finish_countdown > 0)
			{
				// Config milliseconds become whole seconds by integer division, e.g. 10500 gives
				// 10.
				m_CountDown = cfg.q_finish_countdown / 1000;
				m_Timer = Core.Timer.TimerHeap.AddTimer(0, 1000, OnTimer, 0);
			}
		}

		void ClearTimer()
		{
			Core.Timer.TimerHeap.DelTimer(m_Timer);
			m_Timer = 0;
		}

		void OnTimer()
		{
			// Decrements before display: from 10 the label first reads 9, and the tenth call
			// reaches 0 and exits.
			m_CountDown--;
			if (m_ExitLabel != null)
			{
				m_ExitLabel.text = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
			}
			if (m_CountDown <= 0)
			{
				ClearTimer();
				OnClickExit();
			}
		}

		public void OnClickExit()
		{
			// Sends the quit request only while still in an elite challenge dungeon; the window
			// closes either way.
			if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.EliteChallenge)
			{
				DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
			}
			OnClickCloseBtn();
		}
	}
}
