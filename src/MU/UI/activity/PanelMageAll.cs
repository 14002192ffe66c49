/*
 * Shows the mage ceremony score panel. It has two scroll lists: one holds the current day's reward
 * items and the other holds score-gain entries, alongside a total score label and a description
 * text. F_UpdateHaiInfo copies the model's score message into three lists, then resets and redraws
 * both scroll lists. The item-load callbacks read those lists by index, so the lists must be
 * filled before F_UpdateItemList runs. Start binds F_UpdateHaiInfo to the MageAll model event and
 * calls it once, and OnDestroy unbinds it.
 */
using System;
using System.Collections.Generic;
using Core;
using static Core.MVC.Notifier;
using MU;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using MU.UI.Ring;
using UnityEngine;

namespace MU.UI.activity
{
	public class PanelMageAll : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		private ScrollItemList m_acScrollItemList;
		[SerializeField]
		private ScrollItemList m_haiScrollItemList;
		[SerializeField]
		private UILabel m_totalPointL;
		[SerializeField]
		private UILabel m_Desc;
		private List<string> m_RewardList = new List<string>();
		private List<byte> m_RewardStates = new List<byte>();
		private List<ScoreGainInfo> m_ScoreGainInfos = new List<ScoreGainInfo>();
		private void Start()
		{
			// Init must precede BindModel. Both item callbacks are set before the first update so
			// the lists can render rows when it runs.
			base.Init(ActivityMgr.GetInstance().V_Model);
			base.BindModel(EM_ActivityEvent.MageAll, new StandardDelegate(this.F_UpdateHaiInfo));
			this.m_acScrollItemList.F_Init();
			this.m_acScrollItemList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitShowAcItem));
			this.m_haiScrollItemList.F_Init();
			this.m_haiScrollItemList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitShowHaiItem));
			this.F_UpdateHaiInfo(new object[0]);
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			base.UnBindModel(EM_ActivityEvent.MageAll, new StandardDelegate(this.F_UpdateHaiInfo));
		}
		private void OnInitShowAcItem(GameObject Obj, int iIndex)
		{
			// The scroll list may ask for rows beyond the reward count, and those rows are left
			// untouched.
			if (iIndex < this.m_RewardList.Count)
			{
				MageAllCell component = Obj.GetComponent<MageAllCell>();
				// When fewer states than rewards arrived, the extra rewards are shown with state
				// 0.
				byte pState = 0;
				if (iIndex < this.m_RewardStates.Count)
				{
					pState = this.m_RewardStates[iIndex];
				}
				component.F_Refresh(this.m_RewardList[iIndex], pState);
			}
		}
		private void OnInitShowHaiItem(GameObject Obj, int iIndex)
		{
			if (iIndex < this.m_ScoreGainInfos.Count)
			{
				ActivityHaiDoItem component = Obj.GetComponent<ActivityHaiDoItem>();
				component.F_SetData(this.m_ScoreGainInfos[iIndex]);
			}
		}
		private void F_UpdateHaiInfo(params object[] pParam)
		{
			if (ActivityMgr.GetInstance().V_Model.MagicianCeremondScoreData != null)
			{
				ResActivityMagicianCeremondScoreMessage magicianCeremondScoreData = ActivityMgr.GetInstance().V_Model.MagicianCeremondScoreData;
				this.m_RewardStates.Clear();
				this.m_ScoreGainInfos.Clear();
				this.m_RewardStates.AddRange(magicianCeremondScoreData.alreadyGettedReward);
				this.m_ScoreGainInfos.AddRange(magicianCeremondScoreData.scoreGainInfos);
				this.m_RewardList.Clear();
				// q_itemShow holds one reward group per day separated by '&', and each group is a
				// ','-separated list. For "a,b&c,d" with currentDayNum 2 the list becomes c and d.
				// A day past the last group leaves the list empty.
				string[] array = magicianCeremondScoreData.q_itemShow.Split(new char[]
				{
					'&'
				});
				if (magicianCeremondScoreData.currentDayNum <= array.Length)
				{
					this.m_RewardList.AddRange(array[magicianCeremondScoreData.currentDayNum - 1].Split(new char[]
					{
						','
					}));
				}
				int systemMessageId = 0;
				for (int i = 0; i < this.m_ScoreGainInfos.Count; i++)
				{
					CMagicianAtivity cMagicianAtivity = DBMgr.GetInstance().V_MageActivityDB.F_GetMageConfigInfo(this.m_ScoreGainInfos[i].type);
					if (cMagicianAtivity != null)
					{
						systemMessageId += cMagicianAtivity.q_num_limit;
					}
				}
				this.m_totalPointL.text = string.Format(Localization.Get("design_mage_desc16"), magicianCeremondScoreData.score);
				// Global config 772 is a ';'-separated list of day_messageId pairs. For
				// "1_500;2_501" on day 2, the description uses message 501.
				string globalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(772).q_string_value;
				array = globalConfig.Split(new char[]
				{
					';'
				});
				for (int j = 0; j < array.Length; j++)
				{
					string[] dayPair = array[j].Split(new char[]
					{
						'_'
					});
					if (int.Parse(dayPair[0]) == magicianCeremondScoreData.currentDayNum)
					{
						systemMessageId = int.Parse(dayPair[1]);
						break;
					}
				}
				CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(systemMessageId);
				if (systemMessageConfig != null)
				{
					this.m_Desc.text = systemMessageConfig.q_system_message;
				}
			}
			// Sorting runs even without score data and orders entries by ascending q_order of
			// their config. Entries with no config compare as equal.
			this.m_ScoreGainInfos.Sort(delegate(ScoreGainInfo a, ScoreGainInfo b)
			{
				CMagicianAtivity cMagicianAtivity2 = DBMgr.GetInstance().V_MageActivityDB.F_GetMageConfigInfo(a.type);
				CMagicianAtivity cMagicianAtivity3 = DBMgr.GetInstance().V_MageActivityDB.F_GetMageConfigInfo(b.type);
				if (cMagicianAtivity2 == null || cMagicianAtivity3 == null)
				{
					return 0;
				}
				if (cMagicianAtivity2.q_order > cMagicianAtivity3.q_order)
				{
					return 1;
				}
				if (cMagicianAtivity2.q_order < cMagicianAtivity3.q_order)
				{
					return -1;
				}
				return 0;
			});
			// Each row is marked for reset so the later F_UpdateItemList reloads it through the
			// item callbacks.
			for (int k = 0; k < this.m_ScoreGainInfos.Count; k++)
			{
				this.m_haiScrollItemList.F_ResetItem(k, true);
			}
			for (int l = 0; l < this.m_RewardList.Count; l++)
			{
				this.m_acScrollItemList.F_ResetItem(l, true);
			}
			// Scrolls the reward list to the first reward whose state is 1, if there is one.
			int scrollIndex = this.m_RewardStates.IndexOf(1);
			if (scrollIndex != -1)
			{
				this.m_acScrollItemList.F_ChangeIndex(scrollIndex);
			}
			this.m_acScrollItemList.F_UpdateItemList();
			this.m_haiScrollItemList.F_UpdateItemList();
		}
	}
}
