/*
 * Shows the two tabs of the mage ceremony score activity. The rank tab has the top three names,
 * rank rewards and the time until ranking ends; the score tab lists score tiers with the player's
 * total score. Each tab handler sends a network request and redraws at once from the cached model,
 * and the model events bound in Start redraw again when replies arrive. Both tabs share one
 * remaining-time label and one countdown timer through updateRemainTime, so switching tabs
 * replaces the countdown. Rank reward icons are cloned from m_chargeItem into m_Grid, filtered by
 * world level and the player's job.
 */
using System;
using System.Collections.Generic;
using Core;
using static Core.MVC.Notifier;
using Core.Timer;
using MU;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	public class PanelMageScore : Core.Panel.BaseTabPanel
	{
		/// <summary>
		/// Rank type id sent with the rank request and used as the key into the model's rank
		/// dictionaries.
		/// </summary>
		private const int Rank_Type = 103;
		[SerializeField]
		private GeniusRewardItem m_chargeItem;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private UILabel m_txtName1;
		[SerializeField]
		private UILabel m_txtName2;
		[SerializeField]
		private UILabel m_txtName3;
		[SerializeField]
		private UILabel m_remainTimeSt;
		[SerializeField]
		private UILabel m_TotalScoreLab;
		[SerializeField]
		private ScrollItemList m_scrollItemList;
		private uint timeid;
		private long m_RemainTime;
		/// <summary>
		/// Index of the score tier the total score reaches, or -1 until one is found. That row is
		/// shown as selected.
		/// </summary>
		private int m_CurIndex = -1;
		private List<string> m_RewardList = new List<string>();
		protected override void Awake()
		{
			base.Awake();
		}
		private void Start()
		{
			base.Init(ActivityMgr.GetInstance().V_Model);
			base.BindModel(EM_ActivityEvent.MagicianRankInfo, new StandardDelegate(this.F_RefreshRank));
			base.BindModel(EM_ActivityEvent.Rank, new StandardDelegate(this.F_RefreshRank));
			base.BindModel(EM_ActivityEvent.MageScoreReward, new StandardDelegate(this.F_RefreshScore));
			this.m_scrollItemList.F_Init();
			this.m_scrollItemList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitItem));
			this.OnTogRankScore();
		}
		public void OnTogRankScore()
		{
			// Redraws from cached data right away, and the bound rank events refresh again when
			// the reply arrives.
			ActivityMgr.GetInstance().V_NetLogic.F_ReqRankInfo(Rank_Type, 0, 3);
			this.F_RefreshRank(new object[0]);
		}
		public void OnTogScoreReward()
		{
			ActivityModel v_Model = ActivityMgr.GetInstance().V_Model;
			ResActivityMagicianCeremondScoreSegmentMessage magicianCeremondScoreSegmentData = v_Model.MagicianCeremondScoreSegmentData;
			if (magicianCeremondScoreSegmentData != null)
			{
				// The request needs the activityId, so it is sent only once segment data has been
				// received.
				ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(magicianCeremondScoreSegmentData.activityId, 16);
			}
			this.F_RefreshScore(new object[0]);
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			if (this.timeid != 0u)
			{
				TimerHeap.DelTimer(this.timeid);
			}
		}
		/// <summary>
		/// Replaces any running countdown with a new one starting from remainTime seconds. isRank
		/// decides whether the desc18 text is appended, so the label format differs per tab.
		/// </summary>
		private void updateRemainTime(long remainTime, bool isRank)
		{
			if (this.timeid != 0u)
			{
				TimerHeap.DelTimer(this.timeid);
				this.timeid = 0u;
			}
			this.m_RemainTime = remainTime;
			if (this.m_RemainTime > 0L)
			{
				this.m_remainTimeSt.text = string.Format(Localization.Get("design_mage_desc12"), Util.RoudTiemTextForSecs((int)this.m_RemainTime), isRank ? string.Empty : Localization.Get("design_mage_desc18"));
				this.timeid = TimerHeap.AddTimer(0u, 1000, delegate
				{
					if (this.m_RemainTime <= 0L)
					{
						TimerHeap.DelTimer(this.timeid);
						this.timeid = 0u;
						return;
					}
					this.m_RemainTime--;
					if (this.m_remainTimeSt != null && this.m_RemainTime >= 0L)
					{
						this.m_remainTimeSt.text = string.Format(Localization.Get("design_mage_desc12"), Util.RoudTiemTextForSecs((int)this.m_RemainTime), isRank ? string.Empty : Localization.Get("design_mage_desc18"));
					}
				}, 0);
			}
		}
		private void OnInitItem(GameObject go, int iIndex)
		{
			if (iIndex < this.m_RewardList.Count)
			{
				MageScoreCell component = go.GetComponent<MageScoreCell>();
				component.F_Refresh(this.m_RewardList[iIndex], iIndex);
				component.F_SetSelectObjActive(iIndex == this.m_CurIndex);
			}
		}
		/// <summary>
		/// The label reads "0" when no segment data is present.
		/// </summary>
		private void F_RefreshScore(params object[] args)
		{
			this.m_TotalScoreLab.text = "0";
			ActivityModel v_Model = ActivityMgr.GetInstance().V_Model;
			ResActivityMagicianCeremondScoreSegmentMessage magicianCeremondScoreSegmentData = v_Model.MagicianCeremondScoreSegmentData;
			if (magicianCeremondScoreSegmentData == null)
			{
				return;
			}
			this.updateRemainTime(magicianCeremondScoreSegmentData.leftTime, false);
			this.m_TotalScoreLab.text = magicianCeremondScoreSegmentData.totalScore.ToString();
			this.m_RewardList.Clear();
			// q_itemShow lists tiers separated by ',', each written as "min-max|rewards" or
			// "min|rewards". Only the lower bound is compared.
			this.m_RewardList.AddRange(magicianCeremondScoreSegmentData.q_itemShow.Split(new char[]
			{
				','
			}));
			for (int i = 0; i < this.m_RewardList.Count; i++)
			{
				string[] tierParts = this.m_RewardList[i].Split(new char[]
				{
					'|'
				});
				string[] rangeParts = tierParts[0].Split(new char[]
				{
					'-'
				});
				int minScore = 0;
				if (rangeParts.Length == 1)
				{
					minScore = int.Parse(rangeParts[0]);
				}
				else
				{
					minScore = int.Parse(rangeParts[0]);
				}
				// The first tier in list order whose lower bound the total reaches is selected.
				// For tiers "500-999|..,100-499|.." and a total of 300, that is index 1.
				if (magicianCeremondScoreSegmentData.totalScore >= minScore)
				{
					this.m_CurIndex = i;
					break;
				}
			}
			for (int j = 0; j < this.m_RewardList.Count; j++)
			{
				this.m_scrollItemList.F_ResetItem(j, true);
			}
			this.m_scrollItemList.F_UpdateItemList();
			// Scrolling to the selected tier happens only after the list has been rebuilt.
			if (this.m_CurIndex != -1)
			{
				this.m_scrollItemList.F_NewChangeIndex(this.m_CurIndex);
			}
		}
		private void F_RefreshRank(params object[] pArgs)
		{
			ActivityModel v_Model = ActivityMgr.GetInstance().V_Model;
			string v_Name = BattleMgr.GetInstance().V_UserModel.V_Name;
			// A grid with at most one child is treated as not yet filled, so the reward icons are
			// built only once.
			if (!string.IsNullOrEmpty(v_Model.V_MagicianRankRewardShowSt) && this.m_Grid.transform.childCount <= 1)
			{
				this.refreshAward(v_Model.V_MagicianRankRewardShowSt);
			}
			// Slots with no ranked entry keep the localized placeholder text.
			string placeholder = Localization.Get("script_PanelMageScore_desc0");
			string[] topNames = new string[]
			{
				placeholder,
				placeholder,
				placeholder
			};
			if (v_Model.V_RankInfo.ContainsKey(Rank_Type) && v_Model.V_MyRankInfo.ContainsKey(Rank_Type))
			{
				int ownRank = v_Model.V_MyRankInfo[Rank_Type];
				List<MyRankInfo> list = v_Model.V_RankInfo[Rank_Type];
				for (int i = 0; i < list.Count; i++)
				{
					int v_Rank = list[i].V_Rank;
					// Entries use V_Rank as a zero-based slot index. An entry whose rank equals
					// the player's own rank minus one shows the player's current name instead of
					// the listed name.
					if (list[i].V_Name != null && v_Rank < list.Count)
					{
						if (list[i].V_Rank == ownRank - 1)
						{
							topNames[v_Rank] = v_Name;
						}
						else
						{
							topNames[v_Rank] = list[i].V_Name;
						}
					}
					else if (v_Rank == 0 && list[i].V_Name != null)
					{
						topNames[v_Rank] = list[i].V_Name;
					}
				}
			}
			this.m_txtName1.text = topNames[0];
			this.m_txtName2.text = topNames[1];
			this.m_txtName3.text = topNames[2];
			this.updateRemainTime(v_Model.V_MagicianRankEndTime, true);
		}
		private void refreshAward(string pInfo)
		{
			int v_Job = BattleMgr.GetInstance().V_UserModel.V_Job;
			// Only the tier whose lower bound equals the chosen world level is shown.
			int tierLevel = this.F_GetRewardWorldLevel(pInfo);
			string[] tiers = pInfo.Split(new char[]
			{
				','
			});
			for (int i = 0; i < tiers.Length; i++)
			{
				string[] tierParts = tiers[i].Split(new char[]
				{
					'|'
				});
				string[] rangeParts = tierParts[0].Split(new char[]
				{
					'-'
				});
				int tierMin = Convert.ToInt32(rangeParts[0]);
				Convert.ToInt32(rangeParts[1]);
				if (tierMin == tierLevel)
				{
					string[] itemEntries = tierParts[1].Split(new char[]
					{
						';'
					});
					for (int j = 0; j < itemEntries.Length; j++)
					{
						string[] itemFields = itemEntries[j].Split(new char[]
						{
							'_'
						});
						int modeId = int.Parse(itemFields[0]);
						int rewardCount = int.Parse(itemFields[1]);
						int bindValue = int.Parse(itemFields[2]);
						// An entry with a fourth field is job-restricted and is skipped when the
						// player's job does not fit. The break keeps just the first fitting item
						// of the tier.
						if (itemFields.Length > 3 && !UtilJob.IsFitJob(itemFields[3], v_Job))
						{
							continue;
						}
						GeniusRewardItem component = UnityEngine.Object.Instantiate<GameObject>(this.m_chargeItem.gameObject).GetComponent<GeniusRewardItem>();
						this.m_Grid.AddChild(component.gameObject.transform);
						component.transform.localScale = Vector3.one;
						component.gameObject.SetActive(true);
						component.F_Refresh(DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(modeId, 0));
						component.F_SetNum(rewardCount);
						component.F_SetBind(bindValue > 0);
						// The icon that brings the grid to two children, the first one added after
						// the single existing child, gets the effect and no common background.
						if (this.m_Grid.transform.childCount == 2)
						{
							component.F_SetComonBg(false);
							component.F_SetEffectShow(true);
						}
						else
						{
							component.F_SetComonBg(true);
							component.F_SetEffectShow(false);
						}
						break;
					}
				}
			}
			this.m_Grid.Reposition();
		}
		/// <summary>
		/// Returns the largest tier lower bound not above the model's world level, or 0 if there is
		/// none. With tiers starting at 1, 100 and 200 and world level 150, the result is 100.
		/// </summary>
		private int F_GetRewardWorldLevel(string pInfo)
		{
			int bestLevel = 0;
			string[] tiers = pInfo.Split(new char[]
			{
				','
			});
			for (int i = 0; i < tiers.Length; i++)
			{
				string[] tierParts = tiers[i].Split(new char[]
				{
					'|'
				});
				string[] rangeParts = tierParts[0].Split(new char[]
				{
					'-'
				});
				int tierMin = Convert.ToInt32(rangeParts[0]);
				if (ActivityMgr.GetInstance().V_Model.V_MagicianRankWorldLevel >= tierMin && tierMin > bestLevel)
				{
					bestLevel = tierMin;
				}
			}
			return bestLevel;
		}
	}
}
