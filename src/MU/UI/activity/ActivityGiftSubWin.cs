using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// Gift strip of the events window: one ActivityGiftItem per activity-value reward
	/// (CActiveReward), the player's current activity value, and a claimed reward's countdown.
	/// The items are built from the config on first show; the server's points (ActivityValChange) and a
	/// claim (F_OnRewardChange) refresh every item's state, a claim also plays the claimed item's click effect.
	/// </summary>
	public class ActivityGiftSubWin : ActivitySubWinBase
	{
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_GiftItemPrefab;
		[SerializeField]
		private UILabel m_CurActiveValLabel;
		[SerializeField]
		private UILabel m_LeaveTimeLabel;

		private Dictionary<int, ActivityGiftItem> m_Items = new Dictionary<int, ActivityGiftItem>();
		private int m_LeaveTime;

		void OnEnable()
		{
			ActivityMgr.GetInstance().V_Model.AddEventHandlerEx(MU.Define.EM_ActivityEvent.ActivityValChange, OnActivityValChange);
			F_RefreshAll();
		}

		void OnDisable()
		{
			ActivityMgr.GetInstance().V_Model.RemoveEventHandleEx(MU.Define.EM_ActivityEvent.ActivityValChange, OnActivityValChange);
			CancelInvoke("UpdateLeaveTime");
		}

		/// <summary>The server's activity points or claimed rewards changed (the daily hub's brisk info).</summary>
		void OnActivityValChange(params object[] args)
		{
			F_RefreshAll();
		}

		/// <summary>
		/// Builds the items on first call, then refreshes the activity value and every state.
		/// </summary>
		public void F_RefreshAll()
		{
			if (m_Items.Count == 0)
			{
				CreateItems();
			}
			if (m_CurActiveValLabel != null)
			{
				m_CurActiveValLabel.text = ActivityMgr.GetInstance().V_Model.V_CurActiveVal.ToString();
			}
			foreach (ActivityGiftItem item in m_Items.Values)
			{
				item.F_RefreshState();
			}
		}

		void CreateItems()
		{
			if (m_Grid == null || m_GiftItemPrefab == null)
			{
				return;
			}
			List<CActiveReward> all = DBMgr.GetInstance().V_ActivityConfigDB.F_GetAllActiveRewardInfos();
			if (all == null)
			{
				return;
			}
			// Sorted on a copy: the config list is shared.
			List<CActiveReward> cfgs = new List<CActiveReward>(all);
			cfgs.Sort((a, b) => a.q_value_min.CompareTo(b.q_value_min));
			for (int i = 0; i < cfgs.Count; i++)
			{
				CActiveReward cfg = cfgs[i];
				if (cfg == null || m_Items.ContainsKey(cfg.q_id))
				{
					continue;
				}
				GameObject go = Instantiate(m_GiftItemPrefab);
				go.transform.SetParent(m_Grid.transform, false);
				go.transform.localScale = Vector3.one;
				go.name = i.ToString();
				go.SetActive(true);
				ActivityGiftItem item = go.GetComponent<ActivityGiftItem>();
				if (item == null)
				{
					continue;
				}
				item.F_Refresh(cfg);
				m_Items[cfg.q_id] = item;
			}
			m_Grid.Reposition();
		}

		/// <summary>
		/// A reward was claimed: states follow the model and the claimed item flashes.
		/// </summary>
		public void F_OnRewardChange(int rewardId)
		{
			F_RefreshAll();
			ActivityGiftItem item;
			if (m_Items.TryGetValue(rewardId, out item) && item != null)
			{
				item.F_ShowClickEff();
			}
		}

		/// <summary>
		/// Seconds left for the given reward: counted down once a second in the time label.
		/// </summary>
		public void F_OnGetLeaveTime(int rewardId, int time)
		{
			if (m_LeaveTimeLabel == null || !m_Items.ContainsKey(rewardId))
			{
				return;
			}
			m_LeaveTime = time;
			m_LeaveTimeLabel.gameObject.SetActive(time > 0);
			m_LeaveTimeLabel.text = Util.RoudTiemTextForSecs(m_LeaveTime);
			CancelInvoke("UpdateLeaveTime");
			if (time > 0)
			{
				InvokeRepeating("UpdateLeaveTime", 1f, 1f);
			}
		}

		void UpdateLeaveTime()
		{
			m_LeaveTime--;
			if (m_LeaveTime <= 0)
			{
				CancelInvoke("UpdateLeaveTime");
				m_LeaveTimeLabel.gameObject.SetActive(false);
				F_RefreshAll();
				return;
			}
			m_LeaveTimeLabel.text = Util.RoudTiemTextForSecs(m_LeaveTime);
		}
	}
}
