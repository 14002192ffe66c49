/*
 * Shows the carnival activity: the current tier, the key count, the reward slots for that tier,
 * the tier's task list, a countdown to the activity's end, and the upgrade-tier button. F_Refresh
 * rebuilds all of these from ActivityMgr's V_CarnivalTaskData; it runs once from Start and again
 * each time the model raises EM_ActivityEvent.CarnivalTask. The sorted task list in
 * m_CurrentAvailableTasks is shared with OnInitTaskItem, which the scroll list calls for each row.
 * The countdown and the upgrade effect run on MonoBehaviour Invoke timers, which are cancelled or
 * guarded so they stop when the panel is destroyed.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
	public class PanelCarnivalTask : BaseTabPanel
	{
		[SerializeField]
		private List<CarnivalRewardItem> m_RewardItems;

		[SerializeField]
		private ScrollItemList m_CurrentLevelTasks;

		[SerializeField]
		private UILabel m_CurrentCarnivalTickets;

		[SerializeField]
		private UILabel m_CurrentCarnivalLevel;

		[SerializeField]
		private UILabel m_RemainingTime;

		[SerializeField]
		private UIButton m_UpgradeRewardLevel;

		[SerializeField]
		private UIButton m_UpgradeRewardLevelDis;

		[SerializeField]
		private GameObject m_UpgradeEffect;

		[SerializeField]
		private GameObject m_RewardTipsGO;

		[SerializeField]
		private GameObject m_RewardTipsMaxGO;

		private List<CCarnivalTask> m_CurrentAvailableTasks;

		private CCarnivalTaskData m_CarnivalData;

		private long m_RemainedTime;

		public static int ACTIVITYID = 10300;

		protected void Start()
		{
			// The model must be attached by Init before BindModel, and the scroll callback must be
			// set before F_Refresh resets rows, or rows would load without data.
			EventDelegate.Add(this.m_UpgradeRewardLevel.onClick, new EventDelegate.Callback(this.ReqUpgradeNextLevel));
			base.Init(ActivityMgr.GetInstance().V_Model);
			base.BindModel(EM_ActivityEvent.CarnivalTask, new StandardDelegate(this.F_Refresh));
			this.m_CurrentLevelTasks.F_Init();
			this.m_CurrentLevelTasks.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitTaskItem));
			this.F_Refresh(new object[0]);
			ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(PanelCarnivalTask.ACTIVITYID, 16);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			base.CancelInvoke("UpdateRemainedTime");
			base.UnBindModel(EM_ActivityEvent.CarnivalTask, new StandardDelegate(this.F_Refresh));
		}

		private void OnInitTaskItem(GameObject obj, int iIndex)
		{
			CarnivalTaskItem component = obj.GetComponent<CarnivalTaskItem>();
			// The index check guards against rows that load after a refresh has shrunk the task
			// list.
			if (component != null && iIndex < this.m_CurrentAvailableTasks.Count)
			{
				int q_id = this.m_CurrentAvailableTasks[iIndex].q_id;
				// Stays 0 when no treasure condition matches the task's q_id, meaning nothing has
				// been completed yet.
				int times = 0;
				for (int i = 0; i < this.m_CarnivalData.m_TreasureConditions.Count; i++)
				{
					if (this.m_CarnivalData.m_TreasureConditions[i].type == q_id)
					{
						times = this.m_CarnivalData.m_TreasureConditions[i].times;
						break;
					}
				}
				component.F_SetData(this.m_CarnivalData.m_TreasureFloor, times, this.m_CurrentAvailableTasks[iIndex], iIndex);
			}
		}

		private void F_Refresh(params object[] pParam)
		{
			this.m_CarnivalData = ActivityMgr.GetInstance().V_Model.V_CarnivalTaskData;
			// Nothing is drawn until the model holds carnival data, so the panel stays blank until
			// data arrives.
			if (this.m_CarnivalData == null)
			{
				return;
			}
			if (this.m_CarnivalData.m_NewUpgrade)
			{
				this.F_ShowUpgradeEffect();
			}
			int treasureFloor = this.m_CarnivalData.m_TreasureFloor;
			this.m_CurrentCarnivalLevel.text = string.Format(Localization.Get("activity_carnival_panel_current_level"), treasureFloor);
			int keyCount = this.m_CarnivalData.m_TreasureKey;
			this.m_CurrentCarnivalTickets.text = keyCount.ToString();
			for (int i = 0; i < this.m_RewardItems.Count; i++)
			{
				// The config id joins the tier, "00" and the 1-based slot; for example tier 3,
				// slot index 0 gives 3001, and tier 12, slot index 1 gives 12002.
				string name = string.Format("{0}00{1}", treasureFloor, i + 1);
				CCarnivalReward cCarnivalReward = DBMgr.GetInstance().V_ActivityConfigDB.F_GetCarnivalRewardInfo(int.Parse(name));
				this.m_RewardItems[i].F_SetData(cCarnivalReward, keyCount, this.m_CarnivalData);
			}
			int v_WorldLevel = this.m_CarnivalData.m_WorldLevel;
			this.m_CurrentAvailableTasks = ActivityMgr.GetInstance().V_Model.F_GetAvailableCarnivalTasksInfo(v_WorldLevel, treasureFloor);
			// Tasks that still have completions left come first and exhausted ones go last, each
			// group ordered by q_order; for example a task allowed 3 at this tier with 3 done has
			// 0 left and sinks below one with 1 left.
			this.m_CurrentAvailableTasks.Sort(delegate(CCarnivalTask a, CCarnivalTask b)
			{
				int aRemaining = this.GetCurrentFrequency(this.m_CarnivalData.m_TreasureFloor, a.q_frequency);
				int bRemaining = this.GetCurrentFrequency(this.m_CarnivalData.m_TreasureFloor, b.q_frequency);
				for (int j = 0; j < this.m_CarnivalData.m_TreasureConditions.Count; j++)
				{
					if (this.m_CarnivalData.m_TreasureConditions[j].type == a.q_id)
					{
						aRemaining -= this.m_CarnivalData.m_TreasureConditions[j].times;
					}
					if (this.m_CarnivalData.m_TreasureConditions[j].type == b.q_id)
					{
						bRemaining -= this.m_CarnivalData.m_TreasureConditions[j].times;
					}
				}
				if (aRemaining <= 0 && bRemaining > 0)
				{
					return 1;
				}
				if (aRemaining > 0 && bRemaining <= 0)
				{
					return -1;
				}
				return a.q_order.CompareTo(b.q_order);
			});
			this.m_CurrentLevelTasks.F_Clear();
			for (int j = 0; j < this.m_CurrentAvailableTasks.Count; j++)
			{
				this.m_CurrentLevelTasks.F_ResetItem(j, true);
			}
			this.m_CurrentLevelTasks.F_UpdateItemList();
			// The end time is divided by 1000 to put it on the same scale as V_ServerTime before
			// the difference is taken.
			this.m_RemainedTime = this.m_CarnivalData.m_OverTime / 1000L - BattleMgr.V_ServerTime;
			// The IsInvoking check stops repeated refreshes from starting a second ticking
			// countdown.
			if (this.m_RemainedTime > 0L && !base.IsInvoking("UpdateRemainedTime") && this.m_RemainingTime.gameObject != null)
			{
				base.InvokeRepeating("UpdateRemainedTime", 0f, 1f);
			}
			else
			{
				this.m_RemainingTime.text = Localization.Get("activity_carnival_panel_time_over");
			}
			CGlobal globalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7017);
			bool isMaxTier = globalConfig != null && treasureFloor >= globalConfig.q_int_value;
			this.m_RewardTipsGO.SetActive(!isMaxTier);
			this.m_RewardTipsMaxGO.SetActive(isMaxTier);
			// Upgrading needs at least five reward records per tier, so tier 2 needs 10, and is
			// never offered at or above the configured max tier.
			bool canUpgrade = this.m_CarnivalData.m_RewardRecords.Count >= 5 * treasureFloor && !isMaxTier;
			this.m_UpgradeRewardLevel.gameObject.SetActive(canUpgrade);
			this.m_UpgradeRewardLevelDis.gameObject.SetActive(!canUpgrade);
		}

		private void UpdateRemainedTime()
		{
			if (this != null && base.gameObject != null && this.m_RemainingTime != null)
			{
				// Counts down one per call, matching the one-second InvokeRepeating period; the
				// timer stops once the value goes negative.
				this.m_RemainedTime -= 1L;
				this.m_RemainingTime.text = Util.RoudTiemTextForSecs((int)this.m_RemainedTime);
				if (this.m_RemainedTime < 0L)
				{
					base.CancelInvoke("UpdateRemainedTime");
					this.m_RemainingTime.text = Localization.Get("activity_carnival_panel_time_over");
				}
			}
		}

		/// <summary>
		/// Parses "floor_count" pairs separated by ';' and returns the count for the highest listed
		/// floor at or below the given floor. For example, with "1_3;5_2", floor 7 gives 2 and
		/// floor 4 gives 3. For a repeated floor the first pair wins, and 0 is returned when no
		/// listed floor is at or below it.
		/// </summary>
		private int GetCurrentFrequency(int floor, string frequency)
		{
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			string[] floorEntries = frequency.Split(new char[]
			{
				';'
			});
			for (int i = 0; i < floorEntries.Length; i++)
			{
				int key = int.Parse(floorEntries[i].Split(new char[]
				{
					'_'
				})[0]);
				int value = int.Parse(floorEntries[i].Split(new char[]
				{
					'_'
				})[1]);
				if (!dictionary.ContainsKey(key))
				{
					dictionary.Add(key, value);
				}
			}
			while (floor > 0)
			{
				if (dictionary.ContainsKey(floor))
				{
					break;
				}
				floor--;
			}
			if (floor > 0)
			{
				return dictionary[floor];
			}
			return 0;
		}

		private void ReqUpgradeNextLevel()
		{
			ActivityMgr.GetInstance().V_NetLogic.F_ReqUpgradeRewardLevel();
		}

		public void F_OpenTips()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinCarnivalTaskTips, true, null, true, false, false);
		}

		private void F_ShowUpgradeEffect()
		{
			this.m_UpgradeEffect.SetActive(true);
			// The effect hides itself after two seconds; HideEffect checks for null in case the
			// panel or the effect is gone by then.
			base.Invoke("HideEffect", 2f);
		}

		private void HideEffect()
		{
			if (this != null && base.gameObject != null && this.m_UpgradeEffect != null)
			{
				this.m_UpgradeEffect.SetActive(false);
			}
		}
	}
}
