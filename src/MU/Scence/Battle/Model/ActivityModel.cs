/*
 * Holds the client-side state of many activities in separate regions, each a set of dictionaries
 * or message fields written by setters and read by getters or read directly. Most setters replace
 * or upsert data keyed by activity id, type, level or day. They then call Refresh with an
 * EM_ActivityEvent and, where it applies, the key or flag that changed, so a listener can redraw a
 * single entry. A few getters create data on first use (F_GetActivityData, F_GetLvGiftItem). The
 * two itemsShow lookups parse panel JSON lazily and keep the result until the text changes. The
 * collect-fu accessors wrap one info object and do nothing, or return a default, while it is null.
 */
using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI.activity;

namespace MU.Scence.Battle.Model
{
	/// <summary>
	/// State of the activities hub: which activities are open, the per-activity panels the server sends
	/// (opening-server ranks, charge, invest, collect-fu, worship, recall ...), filled by ActivityNetLogic.
	/// Every change is announced with an EM_ActivityEvent so that the bound windows redraw.
	/// </summary>
	public class ActivityModel : Core.MVC.Model
	{
		#region open state
		/// <summary>
		/// Open flags keyed by activity id; only F_SetActivityOpen writes it, so an id stays absent
		/// until it is announced.
		/// </summary>
		private Dictionary<int, bool> m_OpenActivities = new Dictionary<int, bool>();
		/// <summary>
		/// Daily-hub data keyed by config id; entries are created by F_GetActivityData, and through
		/// it by SetBrisk, and are never removed.
		/// </summary>
		private Dictionary<int, CActivityData> m_ActivityDatas = new Dictionary<int, CActivityData>();
		private List<int> m_CrossServerActivityIds = new List<int>();

		public override string GetModelName()
		{
			return "ActivityModel";
		}

		/// <summary>Open flag from ResActivityOpen (700005); an activity never announced counts as closed.</summary>
		public void F_SetActivityOpen(int activityId, bool isOpen)
		{
			// The flag is stored even for an id with no CActivityData; an existing data entry is
			// updated too, but none is created here.
			m_OpenActivities[activityId] = isOpen;
			CActivityData data;
			if (m_ActivityDatas.TryGetValue(activityId, out data))
			{
				data.V_IsOpen = isOpen;
			}
			// Listeners receive the id and the new flag, so a single entry can redraw.
			Refresh(EM_ActivityEvent.ActivityInfo, activityId, isOpen);
		}

		public bool F_IsActivityOpen(int activityId)
		{
			bool open;
			// A missing key and a stored false both give false.
			return m_OpenActivities.TryGetValue(activityId, out open) && open;
		}

		/// <summary>Per-event data of the daily hub (progress, activeness), created on first use.</summary>
		public CActivityData F_GetActivityData(int cfgId)
		{
			CActivityData data;
			// Created on first lookup, so the result is never null; querying an unknown id leaves
			// an empty entry behind.
			if (!m_ActivityDatas.TryGetValue(cfgId, out data))
			{
				data = new CActivityData();
				data.V_CfgId = cfgId;
				m_ActivityDatas[cfgId] = data;
			}
			return data;
		}

		/// <summary>Activity id of the activity event (q_active_event) whose function id is the given one; 0 when none.</summary>
		public int F_GetActivityIdByFunctionType(EM_FunctionType type)
		{
			List<CActiveEvent> events = CfgManager.GetInstance().getAllCfgItems<CActiveEvent>(CActiveEvent.TableName);
			// Scans in config order and returns the first match, so if several events share a
			// function id the earliest row wins.
			for (int i = 0; i < events.Count; i++)
			{
				if (events[i].q_function_id == (int)type)
				{
					return events[i].q_activity_id;
				}
			}
			return 0;
		}

		public void F_InitCrossServerAvtivityList(List<int> enableIds)
		{
			// Copied, so later changes to the caller's list do not change which ids count as open;
			// null gives an empty list.
			m_CrossServerActivityIds = enableIds == null ? new List<int>() : new List<int>(enableIds);
		}

		public bool F_IsCrossServerActivityOpened(int type)
		{
			return m_CrossServerActivityIds.Contains(type);
		}

		/// <summary>The cross-server quiz is one of the cross-server activities (type 3).</summary>
		public bool F_IsCrossServerAnswerOpened()
		{
			return F_IsCrossServerActivityOpened(3);
		}

		public bool V_IsShowTip;
		public bool V_HasOpenedPanel;
		/// <summary>The player's activity points of the day (the daily hub's brisk score).</summary>
		public int V_CurActiveVal;
		public string V_IosDownUrl = string.Empty;
		public List<OperateActivityInfo> V_SpecialActivityList;
		public List<int> V_Rewards = new List<int>();
		#endregion

		#region opening server (kaifu)
		public Dictionary<int, ResActivityAwardPanelMessage> V_KaiFuInfos = new Dictionary<int, ResActivityAwardPanelMessage>();
		private Dictionary<int, bool> m_KaiFuGetState = new Dictionary<int, bool>();

		public void F_SetKaiFuInfo(ResActivityAwardPanelMessage msg)
		{
			// A newer panel for the same activity replaces the older one.
			V_KaiFuInfos[msg.activityId] = msg;
			Refresh(EM_ActivityEvent.KaiFuInfoChange, msg.activityId);
		}

		public ResActivityAwardPanelMessage F_GetKaiFuInfo(int activityId)
		{
			ResActivityAwardPanelMessage msg;
			// msg stays null when the activity has no panel yet.
			V_KaiFuInfos.TryGetValue(activityId, out msg);
			return msg;
		}

		public void F_SetKaiFuGetState(int active, bool canGet)
		{
			m_KaiFuGetState[active] = canGet;
		}

		public List<ShopItemInfo> V_NewOpenShopItems = new List<ShopItemInfo>();
		public void F_InitShopInfo(List<ShopItemInfo> items)
		{
			// null becomes an empty list so F_GetShopItemInfo can call Find, which returns null
			// when no item has the sellId.
			V_NewOpenShopItems = items ?? new List<ShopItemInfo>();
			Refresh(EM_ActivityEvent.NewOpenShopInfo);
		}

		public ShopItemInfo F_GetShopItemInfo(int sellId)
		{
			return V_NewOpenShopItems.Find(x => x.sellId == sellId);
		}
		#endregion

		#region rank
		/// <summary>
		/// -1 means no rank page has arrived since start or since the last F_ClearRankInfo.
		/// </summary>
		public int V_CurrentRankType = -1;
		public Dictionary<int, List<MyRankInfo>> V_RankInfo = new Dictionary<int, List<MyRankInfo>>();
		public Dictionary<int, int> V_MyRankInfo = new Dictionary<int, int>();

		/// <summary>A page of ResRanksQuery: rows from 'start' replace what is there, later rows are appended.</summary>
		public void F_SetRankInfo(ResRanksQueryMessage msg)
		{
			V_CurrentRankType = msg.type;
			List<MyRankInfo> list;
			// A new list is started for a type seen for the first time, or when the page starts at
			// 0, which drops every earlier row of that type.
			if (!V_RankInfo.TryGetValue(msg.type, out list) || msg.start == 0)
			{
				list = new List<MyRankInfo>();
				V_RankInfo[msg.type] = list;
			}
			for (int i = 0; i < msg.ranks.Count; i++)
			{
				RankInfo r = msg.ranks[i];
				MyRankInfo info = new MyRankInfo();
				// Ranks are 1-based: with start 20 and ten rows, the rows get ranks 21 to 30.
				info.V_Rank = msg.start + i + 1;
				info.V_Name = r.name;
				info.V_Job = r.job;
				info.V_Value = r.value;
				info.V_PlayerId = r.playerId;
				info.V_NewTitleId = r.newTitleId;
				int at = msg.start + i;
				// Inside an existing list the row's slot is start + i. With 20 rows held and start
				// 20, ten rows are appended at 20..29; a page re-sent with start 10 overwrites
				// 10..19.
				if (at < list.Count) list[at] = info; else list.Add(info);
			}
			// selfRank is kept per type and replaced by every page of that type.
			V_MyRankInfo[msg.type] = msg.selfRank;
			Refresh(EM_ActivityEvent.Rank, msg.type);
		}

		public void F_ClearRankInfo()
		{
			V_RankInfo.Clear();
			V_MyRankInfo.Clear();
			V_CurrentRankType = -1;
		}
		#endregion

		#region charge
		/// <summary>0 not charged, 1 charged and reward waiting, 2 reward taken (ResActivityFirstCharging.award).</summary>
		public int V_FirstChargeState;
		public CombineChargeInfo V_CombineChargeInfo = new CombineChargeInfo();
		public ResActivityAccumulateChargingMessage V_AccumulateCharging;
		public ResActivityChargingPanelMessage V_ChargingPanel;

		public void F_SetFirstChargeState(int state)
		{
			V_FirstChargeState = state;
			Refresh(EM_ActivityEvent.FirstCharge, state);
		}
		#endregion

		#region login / consume activities
		private Dictionary<int, ActivityLoginInfo> m_LoginInfos = new Dictionary<int, ActivityLoginInfo>();
		private GloryCostInfo m_GloryCostInfo;
		private DayGloryCostInfo m_DayGloryCostInfo;

		public void F_SetActivityLoginInfo(ResActivityLoginPanelMessage msg)
		{
			ActivityLoginInfo info = new ActivityLoginInfo();
			info.V_ActivityId = msg.activityId;
			info.V_StartTimestamp = msg.startTimestamp;
			info.V_EndTimestamp = msg.endTimestamp;
			info.V_List = msg.list;
			// Keyed by typeId, not activityId, so a second panel of the same type replaces the
			// first; typeId is what F_GetActivityLoginInfoByType looks up.
			m_LoginInfos[msg.typeId] = info;
			Refresh(EM_ActivityEvent.ActivityLogin, msg.typeId);
		}

		public ActivityLoginInfo F_GetActivityLoginInfoByType(ActivityLoginType type)
		{
			return F_GetActivityLoginInfoByType((int)type);
		}

		public ActivityLoginInfo F_GetActivityLoginInfoByType(int type)
		{
			ActivityLoginInfo info;
			// info stays null when no panel of that type has arrived.
			m_LoginInfos.TryGetValue(type, out info);
			return info;
		}

		public void F_SetGloryCostInfo(ResActivityLoginTotalConsumePanelMessage msg)
		{
			// A new object is built on every message rather than updated in place, so a reference
			// taken earlier keeps the old values.
			m_GloryCostInfo = new GloryCostInfo();
			m_GloryCostInfo.V_ActivityId = msg.activityId;
			m_GloryCostInfo.V_LeftSeconds = msg.leftSeconds;
			m_GloryCostInfo.V_List = msg.list;
			Refresh(EM_ActivityEvent.GloryCost);
		}

		public GloryCostInfo F_GetGloryCostInfo()
		{
			return m_GloryCostInfo;
		}

		public void F_SetDayGloryCostInfo(ResActivityLoginDayConsumePanelMessage msg)
		{
			m_DayGloryCostInfo = new DayGloryCostInfo();
			m_DayGloryCostInfo.V_ActivityId = msg.activityId;
			m_DayGloryCostInfo.V_LeftSeconds = msg.leftSeconds;
			m_DayGloryCostInfo.V_CurConsume = msg.curConsume;
			m_DayGloryCostInfo.V_NeedConsume = msg.needConsume;
			m_DayGloryCostInfo.V_Status = msg.status;
			m_DayGloryCostInfo.V_AwardInfo = msg.awardInfo;
			Refresh(EM_ActivityEvent.DayGloryCost);
		}

		public DayGloryCostInfo F_GetDayGloryCostInfo()
		{
			return m_DayGloryCostInfo;
		}

		public CRecallInfo V_RecallInfo = new CRecallInfo();
		public CReturnPrivilegeInfo V_ReturnPrivilegeInfo = new CReturnPrivilegeInfo();

		public void F_SetRecallInfo(ResActivityLoginCallBackPanelMessage msg)
		{
			// Unlike the consume panels, the recall object is kept and its fields overwritten, so
			// a held reference to V_RecallInfo sees the new values.
			V_RecallInfo.V_RecallActivityId = msg.activityId;
			V_RecallInfo.V_RecallEndTime = msg.endTimestamp;
			V_RecallInfo.V_RecallNum = msg.hasCalledNum;
			V_RecallInfo.V_RecallSN = msg.callBackSN;
			V_RecallInfo.V_HasGetReward = msg.hasReceivedCalledBackReward;
			V_RecallInfo.V_CurActivityDay = msg.activeDays;
			V_RecallInfo.V_TotalActivityDay = msg.needActiveDays;
			V_RecallInfo.V_ActivityVal = msg.activeDayLimit;
			V_RecallInfo.V_WorldLv = msg.worldLevel;
			Refresh(EM_ActivityEvent.RecallInfo);
		}

		public void F_SetReturnPrivilegeInfo(ResActivityLoginServerPanelMessage msg)
		{
			V_ReturnPrivilegeInfo.V_EndTime = msg.endTimestamp;
			V_ReturnPrivilegeInfo.V_HasBossCD = msg.hasBossCD;
			V_ReturnPrivilegeInfo.V_HasExpBuff = msg.hasExpBuff;
			V_ReturnPrivilegeInfo.V_ExpRate = msg.expBuffRate;
			V_ReturnPrivilegeInfo.V_HasDungeonExpBuff = msg.hasDungeonExp;
			V_ReturnPrivilegeInfo.V_DungeonExpRate = msg.dungeonExpRate;
			// Raised as ActivityLogin with the panel's typeId, the same event
			// F_SetActivityLoginInfo raises.
			Refresh(EM_ActivityEvent.ActivityLogin, msg.typeId);
		}
		#endregion

		#region seven days / level gifts
		public int V_7LoginDays;
		public List<int> V_7DaysRewards = new List<int>();
		public Dictionary<int, CLvGiftData> V_LvGiftDatas = new Dictionary<int, CLvGiftData>();

		public CLvGiftData F_GetLvGiftItem(int lv)
		{
			CLvGiftData data;
			// Like F_GetActivityData, a lookup creates and stores an entry for an unknown level.
			if (!V_LvGiftDatas.TryGetValue(lv, out data))
			{
				data = new CLvGiftData();
				data.V_Lv = lv;
				V_LvGiftDatas[lv] = data;
			}
			return data;
		}

		public void F_AddSevenDaysReward(int rewardId)
		{
			// A duplicate id is not added twice, but Refresh still fires.
			if (!V_7DaysRewards.Contains(rewardId)) V_7DaysRewards.Add(rewardId);
			Refresh(EM_ActivityEvent.SevenDaysRewardChange, rewardId);
		}
		#endregion

		#region invest
		public int V_InvestGold;
		public Dictionary<int, InvestInfo> V_InvestInfos = new Dictionary<int, InvestInfo>();
		public Dictionary<int, InvestMonthlyCardInfo> V_MonthCardInvestInfos = new Dictionary<int, InvestMonthlyCardInfo>();
		public Dictionary<int, InvMonthGoodInfo> V_TreasuresInvests = new Dictionary<int, InvMonthGoodInfo>();
		public bool V_HasTreasuresInvest;
		public Dictionary<int, InvestVipExaltedInfo> V_VIPInvests = new Dictionary<int, InvestVipExaltedInfo>();
		public int V_VIPInvestType;
		public int V_VIPInvestRound;
		public int V_VIPInvestPlayerLv;
		public int V_VIPInvestLastDays;
		public int V_VIPInvestNeedVipLv;
		public bool V_HasShowInvestDot;
		public bool V_HasShowMonthInvestDot;
		public bool V_HasShowTreasuresInvestDot;
		public bool V_HasShowVIPInvestDot;

		public void F_SetInvestInfos(int investNum, List<InvestInfo> infos)
		{
			V_InvestGold = investNum;
			// The whole table is replaced: cleared, then filled by level; if two infos share a
			// level, the later one wins.
			V_InvestInfos.Clear();
			foreach (InvestInfo i in infos) V_InvestInfos[i.level] = i;
			Refresh(EM_ActivityEvent.InvestInfos);
		}

		public void F_SetInvestInfo(InvestInfo info)
		{
			V_InvestInfos[info.level] = info;
			// A single update upserts one level and passes that level to listeners.
			Refresh(EM_ActivityEvent.InvestSingleInfo, info.level);
		}

		public InvestInfo F_GetInvestInfo(int lv)
		{
			InvestInfo info;
			V_InvestInfos.TryGetValue(lv, out info);
			return info;
		}

		public void F_SetMonthCardInvestInfos(List<InvestMonthlyCardInfo> infos)
		{
			V_MonthCardInvestInfos.Clear();
			// Rebuilt by day; a later info for the same day replaces an earlier one.
			foreach (InvestMonthlyCardInfo i in infos) V_MonthCardInvestInfos[i.day] = i;
			Refresh(EM_ActivityEvent.MonthCardInvestInfos);
		}

		public void F_SetMonthCardInvestInfo(InvestMonthlyCardInfo info)
		{
			V_MonthCardInvestInfos[info.day] = info;
			Refresh(EM_ActivityEvent.MonthCardInvestSingleInfo, info.day);
		}

		public void F_MonthCardInvestEnd()
		{
			// Clearing the table also makes F_HasMonthCardInvest return false.
			V_MonthCardInvestInfos.Clear();
			Refresh(EM_ActivityEvent.MonthCardInvestEnd);
		}

		public InvestMonthlyCardInfo F_GetMonthCardInvestInfo(int day)
		{
			InvestMonthlyCardInfo info;
			V_MonthCardInvestInfos.TryGetValue(day, out info);
			return info;
		}

		public bool F_HasMonthCardInvest()
		{
			return V_MonthCardInvestInfos.Count > 0;
		}

		public void F_SetTreasuresInvests(bool hasBuy, List<InvMonthGoodInfo> infos)
		{
			V_HasTreasuresInvest = hasBuy;
			V_TreasuresInvests.Clear();
			foreach (InvMonthGoodInfo i in infos) V_TreasuresInvests[i.day] = i;
			Refresh(EM_ActivityEvent.TreasuresInvestInfos);
		}

		public void F_SetTreasuresInvest(InvMonthGoodInfo info)
		{
			V_TreasuresInvests[info.day] = info;
			Refresh(EM_ActivityEvent.SingleTreasuresInvestInfo, info.day);
		}

		public void F_TreasuresInvestEnd()
		{
			// Ending resets the bought flag as well as the table.
			V_HasTreasuresInvest = false;
			V_TreasuresInvests.Clear();
			Refresh(EM_ActivityEvent.TreasuresInvestEnd);
		}

		public InvMonthGoodInfo F_GetTreasuresInvestInfo(int key)
		{
			InvMonthGoodInfo info;
			V_TreasuresInvests.TryGetValue(key, out info);
			return info;
		}

		public void F_SetVIPInvests(ResInvestVipExaltedMessage msg)
		{
			// The scalar fields are taken from the message first, then the per-day table is
			// rebuilt.
			V_VIPInvestType = msg.investType;
			V_VIPInvestRound = msg.period;
			V_VIPInvestPlayerLv = msg.investLevel;
			V_VIPInvestLastDays = msg.remainDays;
			V_VIPInvests.Clear();
			foreach (InvestVipExaltedInfo i in msg.investInfos) V_VIPInvests[i.day] = i;
			Refresh(EM_ActivityEvent.VIPInvestInfos);
		}

		public void F_SetVIPInvest(InvestVipExaltedInfo info)
		{
			V_VIPInvests[info.day] = info;
			Refresh(EM_ActivityEvent.SingleVIPInvestInfo, info.day);
		}

		public void F_VIPInvestEnd()
		{
			V_VIPInvests.Clear();
			// Only the table and the type are reset; round, level and remaining days keep their
			// last values.
			V_VIPInvestType = 0;
			Refresh(EM_ActivityEvent.VIPInvestEnd);
		}

		public InvestVipExaltedInfo F_GetVIPInvestInfo(int day)
		{
			InvestVipExaltedInfo info;
			V_VIPInvests.TryGetValue(day, out info);
			return info;
		}
		#endregion

		#region daily hub (brisk)
		/// <summary>
		/// The daily hub's state (ResBriskInfo 732101): the activity points, each event's progress and the
		/// activity rewards already claimed. The event lists redraw on ActivityInfo, the points and rewards on
		/// ActivityValChange.
		/// </summary>
		public void F_SetBriskInfo(int score, List<BriskInfo> brisks, List<int> rewards)
		{
			V_CurActiveVal = score;
			// Events not in brisks keep their earlier data, because entries are merged rather than
			// cleared.
			foreach (BriskInfo b in brisks) SetBrisk(b);
			// The rewards are copied into a new list, so later changes to the message's list do
			// not reach V_Rewards.
			V_Rewards = new List<int>(rewards);
			Refresh(EM_ActivityEvent.ActivityInfo);
			Refresh(EM_ActivityEvent.ActivityValChange);
		}

		/// <summary>One event's progress changed (ResBriskInfoOne 732102), with the day's points.</summary>
		public void F_SetBriskInfoOne(BriskInfo brisk, int score)
		{
			V_CurActiveVal = score;
			SetBrisk(brisk);
			Refresh(EM_ActivityEvent.ActivityInfo);
			Refresh(EM_ActivityEvent.ActivityValChange);
		}

		/// <summary>An event's data (keyed by its q_active_event id); the points it can give are its q_totle_score.</summary>
		private void SetBrisk(BriskInfo b)
		{
			// F_GetActivityData creates the entry when this id arrives for the first time.
			CActivityData data = F_GetActivityData(b.id);
			data.V_Progress = b.progress;
			data.V_TotalCnt = b.totality;
			data.V_ActiveVal = b.score;
			data.V_IsFinish = b.isComplete;
			data.V_IsOpen = b.isOpen;
			data.SetDot(b.isDot);
			data.SetCoolTime(b.coolTime);
			// With no config row for the id, the event's possible points are 0.
			CActiveEvent cfg = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(b.id);
			data.V_totalActiveVal = cfg != null ? cfg.q_totle_score : 0;
		}
		#endregion

		#region collect word / collect fu
		public Dictionary<int, CollectWord> V_CollectWordDic = new Dictionary<int, CollectWord>();
		public long V_CollectWordTime;

		public void F_SetCollectWord(long endTime, List<CollectWordInfo> infos)
		{
			V_CollectWordTime = endTime;
			// Cleared so that exchanges missing from the new list disappear; entries are added
			// with notify false, so only one CollectWord event, without an id, goes out.
			V_CollectWordDic.Clear();
			foreach (CollectWordInfo i in infos) F_SetCollectWordLeft(i.exchangeId, i.canExchangeNum, false);
			Refresh(EM_ActivityEvent.CollectWord);
		}

		public void F_SetCollectWordLeft(int exchangeId, int leftNum, bool notify = true)
		{
			// Each call stores a new CollectWord, replacing any earlier one for the same exchange
			// id.
			CollectWord w = new CollectWord();
			w.v_exchangeId = exchangeId;
			w.v_leftNum = leftNum;
			V_CollectWordDic[exchangeId] = w;
			if (notify) Refresh(EM_ActivityEvent.CollectWord, exchangeId);
		}

		private CollectFuInfo m_CollectFuInfo;
		public void F_SetCollectFuInfo(CollectFuInfo info)
		{
			// The new info from the server takes over the previous object's play, show, open and
			// anime flags, so these client-side values survive a refresh.
			if (m_CollectFuInfo != null && info != null)
			{
				info.isPlay = m_CollectFuInfo.isPlay;
				info.isShow = m_CollectFuInfo.isShow;
				info.isCanOpen = m_CollectFuInfo.isCanOpen;
				info.AnimeTag = m_CollectFuInfo.AnimeTag;
			}
			// A null info is stored as is; every accessor below then returns its default or does
			// nothing.
			m_CollectFuInfo = info;
			Refresh(EM_ActivityEvent.CollectFu);
		}
		public CollectFuInfo F_GetCollectFuInfo() { return m_CollectFuInfo; }
		public int F_GetCollectFuPrice() { return m_CollectFuInfo == null ? 0 : m_CollectFuInfo.Price; }
		public string F_GetCollectFuActivityTime() { return m_CollectFuInfo == null ? null : m_CollectFuInfo.ActivityTime; }
		public bool F_GetCanOpen() { return m_CollectFuInfo != null && m_CollectFuInfo.isCanOpen; }
		public void F_SetCanOpen(bool v) { if (m_CollectFuInfo != null) m_CollectFuInfo.isCanOpen = v; }
		public int F_GetAnimeTag() { return m_CollectFuInfo == null ? 0 : m_CollectFuInfo.AnimeTag; }
		public void F_SetAnimeTag(int v) { if (m_CollectFuInfo != null) m_CollectFuInfo.AnimeTag = v; }
		public bool F_GetWinCollectFuAniPlay() { return m_CollectFuInfo != null && m_CollectFuInfo.isPlay; }
		public void F_SetWinCollectFuAniPlay(bool v) { if (m_CollectFuInfo != null) m_CollectFuInfo.isPlay = v; }
		/// <summary>
		/// The stored isShow is the negation of what the setter receives, so the getter returns
		/// true when there is no info or when isShow is false.
		/// </summary>
		public bool F_GetWinCollectFuAlertShow() { return m_CollectFuInfo == null || !m_CollectFuInfo.isShow; }
		public void F_SetWinCollectFuAlertShow(bool show) { if (m_CollectFuInfo != null) m_CollectFuInfo.isShow = !show; }
		#endregion

		#region festival panels
		public ResPlayerLevelActivityPanelMessage EragonActivityRiseUpData;
		public ResPVPScoreActivityPanelMessage EragonActivityPVPScoreData;
		public ResPVPScoreRankActivityPanelMessage EragonActivityPVPRankData;
		public ResRedpackActivityPanelMessage EragonActivityGiftData;
		public ResDropActivityPanel2Message EragonActivityGiftExchangeData;
		/// <summary>Time (Time.time) of the last rain of red packs (a red-pack panel with drop set).</summary>
		public float EragonActivityGiftLastDropTime;
		public ResActivityMagicianCeremondScoreMessage MagicianCeremondScoreData;
		public ResActivityMagicianCeremondScoreSegmentMessage MagicianCeremondScoreSegmentData;
		public ResMagicialCeremondBackMessage MagicialCeremondBackData;
		public long MagicialCeremondBackLeftTime;
		public int V_MagicianRankWorldLevel;
		public int V_MagicianRankEndTime;
		public string V_MagicianRankRewardShowSt = string.Empty;
		public int V_forevereWorldLevel;
		public ResKillMonsterPanelMessage V_LaborDayVaultInfo;
		public ResMinetaskPanelMessage V_MineTaskData;
		public ResActivityNationalHaiPointMessage V_NationalHaiPointInfo;
		public NationalDayShop V_NationalShopInfo = new NationalDayShop();
		public CCarnivalTaskData V_CarnivalTaskData;
		public CaptainShopInfo V_CaptainShopInfo;
		private ResSpringFestivalPanelMessage m_SpringInfo;

		public ResSpringFestivalPanelMessage F_GetSpringActivityInfo() { return m_SpringInfo; }
		public void F_SetSpringActivityInfo(ResSpringFestivalPanelMessage msg)
		{
			m_SpringInfo = msg;
			Refresh(EM_ActivityEvent.SpringFesActivityInfo);
			// The main UI's spring icon listens for it on EventMgr (PanelActivityIcon.SetSpringActivityBtnEffect).
			EventMgr.GetInstance().RaiseEvent(EM_ActivityEvent.SpringFesActivityInfo.ToString());
		}

		/// <summary>The spring button glows while a box can be taken (status 1).</summary>
		public bool F_IsSpringActivityBtnEffectShow()
		{
			// A missing or closed panel never glows, whatever the states of its boxes.
			if (m_SpringInfo == null || !m_SpringInfo.open) return false;
			return m_SpringInfo.boxes.Exists(b => b.status == 1);
		}

		/// <summary>The red-pack button glows while the red-pack activity drops packs.</summary>
		public bool F_IsSpringRedPackActivityBtnEffectShow()
		{
			return EragonActivityGiftData != null && EragonActivityGiftData.drop;
		}

		public void F_SetCarnivalTaskData(ResActivityTreasureMessage msg)
		{
			// The task data is built from the first message; later messages refresh that same
			// object.
			if (V_CarnivalTaskData == null) V_CarnivalTaskData = new CCarnivalTaskData(msg);
			else V_CarnivalTaskData.F_RefreshAll(msg);
			Refresh(EM_ActivityEvent.CarnivalTask);
		}

		public List<CCarnivalTask> F_GetAvailableCarnivalTasksInfo(int worldLevel, int rewardLevel)
		{
			return DBMgr.GetInstance().V_ActivityConfigDB.F_GetAvailableCarnivalTasksInfo(worldLevel, rewardLevel);
		}

		/// <summary>The points of the top reward tier (the player's own are the panel's totalPoint).</summary>
		public int F_GetNationalRewardTotalPoint()
		{
			// Re-parses only when the panel's itemsShow text has changed.
			ParseNationalItemsShow();
			int total = 0;
			for (int i = 0; i < m_NationalRewardCfgs.Count; i++)
			{
				// Takes the largest needPoint among the reward tiers, or 0 when there are none:
				// tiers at 100, 300 and 200 give 300.
				total = Math.Max(total, m_NationalRewardCfgs[i].needPoint);
			}
			return total;
		}

		/// <summary>
		/// The reward and point configs come with the panel as JSON text (itemsShow): an array of objects in the
		/// shape of the config classes (lower-case field names, as LitJson maps them). Parsed once per message.
		/// </summary>
		private string m_NationalItemsShow;
		/// <summary>
		/// Both lists are mapped from the same itemsShow array, once as reward configs and once as
		/// point configs.
		/// </summary>
		private List<NationalHaiRewardConfig> m_NationalRewardCfgs = new List<NationalHaiRewardConfig>();
		private List<NationalHaiPointConfig> m_NationalPointCfgs = new List<NationalHaiPointConfig>();

		private void ParseNationalItemsShow()
		{
			string show = V_NationalHaiPointInfo == null ? null : V_NationalHaiPointInfo.itemsShow;
			// Compares string contents, so a replaced panel with identical text also keeps the
			// cached lists.
			if (show == m_NationalItemsShow) return;
			m_NationalItemsShow = show;
			// Cleared before parsing, so a missing or empty text leaves both lists empty rather
			// than holding the previous panel's configs.
			m_NationalRewardCfgs.Clear();
			m_NationalPointCfgs.Clear();
			if (string.IsNullOrEmpty(show)) return;
			try
			{
				// The text is recorded before parsing, so after a logged failure the same text is
				// not parsed again.
				m_NationalRewardCfgs = LitJson.JsonMapper.ToObject<List<NationalHaiRewardConfig>>(show);
				m_NationalPointCfgs = LitJson.JsonMapper.ToObject<List<NationalHaiPointConfig>>(show);
			}
			catch (Exception e)
			{
				Debuger.LogError("national itemsShow: " + e.Message);
			}
		}

		public NationalHaiPointConfig F_GetNationalHaiPointConfigById(int id)
		{
			ParseNationalItemsShow();
			return m_NationalPointCfgs.Find(c => c.actId == id);
		}

		public NationalHaiRewardConfig F_GetNationalHaiRewardConfigById(int id)
		{
			ParseNationalItemsShow();
			return m_NationalRewardCfgs.Find(c => c.id == id);
		}

		public ResActivityHaiPointMessage V_HaiPointInfo;
		private string m_HaiItemsShow;
		private List<MU.UI.Ring.RewardConfig> m_HaiRewardCfgs = new List<MU.UI.Ring.RewardConfig>();

		/// <summary>Reward config of the activeness ("hai") points panel, from its itemsShow JSON by actId.</summary>
		public MU.UI.Ring.RewardConfig F_GetRewardItemById(int id)
		{
			string show = V_HaiPointInfo == null ? null : V_HaiPointInfo.itemsShow;
			// The same lazy cache as the national configs: parsed only when the text changes, and
			// a failure leaves an empty list without retrying that text.
			if (show != m_HaiItemsShow)
			{
				m_HaiItemsShow = show;
				m_HaiRewardCfgs = new List<MU.UI.Ring.RewardConfig>();
				if (!string.IsNullOrEmpty(show))
				{
					try { m_HaiRewardCfgs = LitJson.JsonMapper.ToObject<List<MU.UI.Ring.RewardConfig>>(show); }
					catch (Exception e) { Debuger.LogError("hai itemsShow: " + e.Message); }
				}
			}
			return m_HaiRewardCfgs.Find(c => c.actId == id);
		}

		/// <summary>Captain shop icon shows while the shop has not ended.</summary>
		public bool F_CanShowCaptainShop()
		{
			// Compared with the server time, so an info whose end time has passed hides the icon.
			return V_CaptainShopInfo != null && V_CaptainShopInfo.V_EndTime > BattleMgr.V_ServerTime;
		}

		public void F_ShowHideCaptainShopIcon()
		{
			// Passes the computed visibility to listeners; no state changes here.
			Refresh(EM_ActivityEvent.CaptainShopInfo, F_CanShowCaptainShop());
		}

		/// <summary>"YuanHua" activities are the ones whose way (q_ways) is a web address the button opens.</summary>
		public bool F_IsYuanHuaCtivity(int qid)
		{
			CActivities cfg = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(qid);
			// q_ways must start with "http"; a missing config or an empty way does not count.
			return cfg != null && !string.IsNullOrEmpty(cfg.q_ways) && cfg.q_ways.StartsWith("http");
		}

		public void F_GotoYuanHua(CActivities cfg)
		{
			if (cfg != null && F_IsYuanHuaCtivity(cfg.q_id))
			{
				UnityEngine.Application.OpenURL(cfg.q_ways);
			}
		}
		#endregion

		#region worship statues
		public bool V_IsWorshipOpen;
		public bool V_IsInWorshipArea;
		public bool V_IsShowAlertWhenBoomMyGuild = true;
		private Dictionary<long, List<string>> m_Comments = new Dictionary<long, List<string>>();
		private List<Danmu> m_Danmus = new List<Danmu>();
		private Dictionary<long, string> m_Declarations = new Dictionary<long, string>();

		public void F_AddComment(long statueId, long playerId, int type, string comment)
		{
			List<string> list;
			if (!m_Comments.TryGetValue(statueId, out list))
			{
				list = new List<string>();
				m_Comments[statueId] = list;
			}
			// Comments accumulate per statue, and F_GetNewComment reads only the last one.
			list.Add(comment);
			// Each comment is also queued for the bullet-comment display, which F_GetTenDanmu
			// drains.
			m_Danmus.Add(new Danmu(type, statueId, comment));
			Refresh(EM_ActivityEvent.AddNewComment, statueId);
		}

		/// <summary>The latest comment on a statue, or an empty string.</summary>
		public string F_GetNewComment(long statueId)
		{
			List<string> list;
			if (m_Comments.TryGetValue(statueId, out list) && list.Count > 0)
			{
				return list[list.Count - 1];
			}
			return string.Empty;
		}

		/// <summary>Takes up to ten waiting bullet comments off the queue.</summary>
		public List<Danmu> F_GetTenDanmu()
		{
			// With 13 waiting, ten are returned and three stay queued; an empty queue gives an
			// empty list.
			int n = Math.Min(10, m_Danmus.Count);
			List<Danmu> list = m_Danmus.GetRange(0, n);
			m_Danmus.RemoveRange(0, n);
			return list;
		}

		/// <summary>
		/// A statue whose declaration is new since the last check raises ChanegDeclaration with its id (WinStatueInfo
		/// shows its statue's, and restarts the owner's wait).
		/// </summary>
		public void F_CheckStatueDeclaration()
		{
			foreach (MU.Entity.WorshipStatueModel statue in BattleMgr.GetInstance().V_EntityModel.V_WorshipModels.Values)
			{
				string shown;
				// A statue seen for the first time always raises once; after that only a changed
				// declaration raises. Entries for statues that are no longer present are kept.
				if (!m_Declarations.TryGetValue(statue.V_ID, out shown) || shown != statue.V_Declaration)
				{
					m_Declarations[statue.V_ID] = statue.V_Declaration;
					Refresh(EM_ActivityEvent.ChanegDeclaration, statue.V_ID);
				}
			}
		}
		#endregion

		#region facebook live
		public bool V_IsOnlive;
		public void F_StartLive()
		{
			V_IsOnlive = true;
			Refresh(EM_ActivityEvent.FBLive, true);
		}
		public void F_StopLive()
		{
			V_IsOnlive = false;
			Refresh(EM_ActivityEvent.FBLive, false);
		}
		#endregion
	}
}
