namespace MU.Scence.Battle.Logic
{
	using System.Collections.Generic;
	using Core.Net.Sockets;
	using MU.Data.Net;
	using MU.Common;
	using MU.Define;
	using MU.Scence.Battle.Model;

	/// <summary>
	/// Network side of the activities hub. F_InitEvent (called once by ActivityMgr's constructor) binds the
	/// activity replies to handlers that fill ActivityMgr's ActivityModel; the F_Req* methods build the request
	/// messages the activity windows send.
	/// </summary>
	public class ActivityNetLogic
	{
		private ActivityModel Model
		{
			get { return ActivityMgr.GetInstance().V_Model; }
		}

		public void F_InitEvent()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(700005, typeof(ResActivityOpenMessage), OnActivityOpen);
			pool.F_Register(700015, typeof(ResActivityAwardPanelMessage), OnActivityAwardPanel);
			pool.F_Register(700016, typeof(ResActivityFirstChargingMessage), OnFirstCharging);
			pool.F_Register(700017, typeof(ResActivityAccumulateChargingMessage), OnAccumulateCharging);
			pool.F_Register(700018, typeof(ResActivityChargingPanelMessage), OnChargingPanel);
			pool.F_Register(700098, typeof(ResActivitySuperVipMessage), OnSuperVip);
			pool.F_Register(700099, typeof(ResActivityHaiPointMessage), OnHaiPoint);
			pool.F_Register(700101, typeof(ResRanksQueryMessage), OnRanksQuery);
			pool.F_Register(700104, typeof(ResActivityMagicianCeremondScoreMessage), OnMagicianScore);
			pool.F_Register(700106, typeof(ResMagicialCeremondBackMessage), OnMagicialBack);
			pool.F_Register(700107, typeof(ResActivityMagicianCeremondScoreSegmentMessage), OnMagicianSegment);
			pool.F_Register(700109, typeof(ResActivityLoginPanelMessage), OnLoginPanel);
			pool.F_Register(700115, typeof(ResOperateActivityMessage), OnOperateActivity);
			pool.F_Register(700136, typeof(ResActivityNationalHaiPointMessage), OnNationalHaiPoint);
			pool.F_Register(700140, typeof(ResKillMonsterPanelMessage), OnKillMonsterPanel);
			pool.F_Register(700141, typeof(ResActivityNationalShopMessage), OnNationalShop);
			pool.F_Register(700202, typeof(ResWorldLevelMessage), OnWorldLevel);
			pool.F_Register(700224, typeof(ResActivityTreasureMessage), OnActivityTreasure);
			pool.F_Register(129201, typeof(ResFlopDataMessage), OnFlopData);
			pool.F_Register(129202, typeof(ResDoFlopMessage), OnDoFlop);
			pool.F_Register(731003, typeof(ResBriskRewardMessage), OnBriskReward);
			pool.F_Register(731006, typeof(ResBriskActivityMessage), OnBriskActivity);
			pool.F_Register(732101, typeof(ResBriskInfoMessage), OnBriskInfo);
			pool.F_Register(732102, typeof(ResBriskInfoOneMessage), OnBriskInfoOne);
			pool.F_Register(736109, typeof(ResCollectWordMessage), OnCollectWord);
			pool.F_Register(736110, typeof(ResCollectWordExchangeMessage), OnCollectWordExchange);
			pool.F_Register(738001, typeof(ResSevenRewardMessage), OnSevenReward);
			pool.F_Register(738002, typeof(ResSevenMessage), OnSeven);
			pool.F_Register(739211, typeof(ResGetInvestRewardMessage), OnGetInvestReward);
			pool.F_Register(739212, typeof(ResInvestMessage), OnInvest);
			pool.F_Register(739213, typeof(ResGetInvestMonthlyRewardMessage), OnGetMonthlyReward);
			pool.F_Register(739214, typeof(ResInvestMonthlyCardMessage), OnInvestMonthlyCard);
			pool.F_Register(739215, typeof(ResInvestMonthlyCardEndMessage), OnInvestMonthlyCardEnd);
			pool.F_Register(739216, typeof(ResGetInvMonthGoodRewardMessage), OnGetInvMonthGoodReward);
			pool.F_Register(739217, typeof(ResInvMonthGoodMessage), OnInvMonthGood);
			pool.F_Register(739218, typeof(ResInvMonthGoodEndMessage), OnInvMonthGoodEnd);
			pool.F_Register(739219, typeof(ResGetVipExaltedRewardMessage), OnGetVipExaltedReward);
			pool.F_Register(739220, typeof(ResInvestVipExaltedMessage), OnInvestVipExalted);
			pool.F_Register(739221, typeof(ResInvestVipExaltedEndMessage), OnInvestVipExaltedEnd);
			pool.F_Register(122201, typeof(ResActivityLoginDayConsumePanelMessage), OnDayConsume);
			pool.F_Register(122202, typeof(ResActivityLoginTotalConsumePanelMessage), OnTotalConsume);
			pool.F_Register(122203, typeof(ResActivityLoginServerPanelMessage), OnLoginServerPanel);
			pool.F_Register(122204, typeof(ResActivityLoginCallBackPanelMessage), OnCallBackPanel);
			pool.F_Register(122208, typeof(ResActivityLoginCanCallListMessage), OnCanCallList);
			pool.F_Register(122210, typeof(ResActivityLoginCalledListMessage), OnCalledList);
			pool.F_Register(138200, typeof(ResPlayerLevelActivityPanelMessage), OnPlayerLevelActivity);
			pool.F_Register(125105, typeof(ResGradeRewardInfoMessage), OnGradeRewardInfo);
			pool.F_Register(138201, typeof(ResPVPScoreActivityPanelMessage), OnPVPScoreActivity);
			pool.F_Register(138202, typeof(ResRedpackActivityPanelMessage), OnRedpackActivity);
			pool.F_Register(138204, typeof(ResPVPScoreRankActivityPanelMessage), OnPVPScoreRank);
			pool.F_Register(138205, typeof(ResDropActivityPanel2Message), OnDropActivity2);
			pool.F_Register(136200, typeof(ResMinetaskPanelMessage), OnMinetaskPanel);
			pool.F_Register(110200, typeof(ResSpringFestivalPanelMessage), OnSpringFestivalPanel);
			pool.F_Register(139552, typeof(ResRefreshStatue), OnRefreshStatue);
			pool.F_Register(139551, typeof(ResSendComment), OnSendComment);
			pool.F_Register(139554, typeof(ResWorshipStatusChange), OnWorshipStatusChange);
			pool.F_Register(139553, typeof(ResWorshipPanel), OnWorshipPanel);
			pool.F_Register(139550, typeof(ResGiveToStatue), OnGiveToStatue);
			pool.F_Register(139556, typeof(ResAllWorshipComments), OnAllWorshipComments);
			pool.F_Register(139555, typeof(ResStatueInfo), OnStatueInfo);
			pool.F_Register(741101, typeof(ResMSGoodsListMessage), OnFlashSaleList);
			pool.F_Register(741102, typeof(ResMSRefreshStockMessage), OnFlashSaleStock);
			pool.F_Register(741103, typeof(ResMSBuyGoodsMessage), OnFlashSaleBuy);
		}

		#region handlers
		/// <summary>Flash sale list: the preview goes to WinNextFlashSalePreview, the current sale to WinFlashSale.</summary>
		private void OnFlashSaleList(Message msg)
		{
			ResMSGoodsListMessage m = (ResMSGoodsListMessage)msg;
			if (m.preview)
			{
				MU.UI.activity.WinNextFlashSalePreview preview = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinNextFlashSalePreview) as MU.UI.activity.WinNextFlashSalePreview;
				if (preview != null)
				{
					preview.F_RefreshList(m);
				}
				return;
			}
			MU.UI.activity.WinFlashSale win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinFlashSale) as MU.UI.activity.WinFlashSale;
			if (win != null)
			{
				win.F_OnFlashSaleInfo(m);
			}
		}

		private void OnFlashSaleStock(Message msg)
		{
			ResMSRefreshStockMessage m = (ResMSRefreshStockMessage)msg;
			MU.UI.activity.WinFlashSale win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinFlashSale) as MU.UI.activity.WinFlashSale;
			if (win != null)
			{
				win.F_OnRefreshNum(m.idList, m.stockList);
			}
		}

		private void OnFlashSaleBuy(Message msg)
		{
			ResMSBuyGoodsMessage m = (ResMSBuyGoodsMessage)msg;
			MU.UI.activity.WinFlashSale win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinFlashSale) as MU.UI.activity.WinFlashSale;
			if (win != null)
			{
				win.F_OnFlashSaleBuyResult(m.id, m.num);
			}
		}

		private void OnActivityOpen(Message msg)
		{
			ResActivityOpenMessage m = (ResActivityOpenMessage)msg;
			Model.F_SetActivityOpen(m.activityId, m.isOpen);
			// The main UI's shortcut tip of the activity (its button joins it) shows while it is open.
			MU.UI.MainUIView mainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MU.UI.MainUIView;
			if (mainUI != null && mainUI.V_PanelMainUITip != null)
			{
				mainUI.V_PanelMainUITip.F_ShowActivityTip(m.activityId, m.isOpen);
			}
		}

		private void OnActivityAwardPanel(Message msg)
		{
			Model.F_SetKaiFuInfo((ResActivityAwardPanelMessage)msg);
		}

		private void OnFirstCharging(Message msg)
		{
			Model.F_SetFirstChargeState(((ResActivityFirstChargingMessage)msg).award);
		}

		private void OnAccumulateCharging(Message msg)
		{
			ResActivityAccumulateChargingMessage m = (ResActivityAccumulateChargingMessage)msg;
			Model.V_AccumulateCharging = m;
			CombineChargeInfo info = Model.V_CombineChargeInfo;
			info.V_StartTime = m.startTimestamp;
			info.V_LeftTime = m.endTimestamp - BattleMgr.V_ServerTime;
			info.V_Charge = m.totalCharge;
			info.V_OutofTime = info.V_LeftTime <= 0;
			info.V_CanGet = m.award.Contains(1);
			Model.Refresh(EM_ActivityEvent.CombineCharge);
		}

		private void OnChargingPanel(Message msg)
		{
			Model.V_ChargingPanel = (ResActivityChargingPanelMessage)msg;
			Model.Refresh(EM_ActivityEvent.ChargeActivity);
		}

		/// <summary>The SVIP window's contact (its Start asks for activity 10031's details): name, QQ and picture.</summary>
		private void OnSuperVip(Message msg)
		{
			MU.UI.activity.WinSVIP win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSVIP) as MU.UI.activity.WinSVIP;
			if (win != null)
			{
				win.F_Refresh((ResActivitySuperVipMessage)msg);
			}
		}

		private void OnHaiPoint(Message msg)
		{
			Model.V_HaiPointInfo = (ResActivityHaiPointMessage)msg;
			Model.Refresh(EM_ActivityEvent.HaiInfoChangeEvent);
		}

		private void OnRanksQuery(Message msg)
		{
			Model.F_SetRankInfo((ResRanksQueryMessage)msg);
		}

		private void OnMagicianScore(Message msg)
		{
			Model.MagicianCeremondScoreData = (ResActivityMagicianCeremondScoreMessage)msg;
			Model.Refresh(EM_ActivityEvent.MageScore);
		}

		private void OnMagicialBack(Message msg)
		{
			ResMagicialCeremondBackMessage m = (ResMagicialCeremondBackMessage)msg;
			Model.MagicialCeremondBackData = m;
			Model.MagicialCeremondBackLeftTime = m.endTime;
			Model.Refresh(EM_ActivityEvent.MageCome);
		}

		private void OnMagicianSegment(Message msg)
		{
			Model.MagicianCeremondScoreSegmentData = (ResActivityMagicianCeremondScoreSegmentMessage)msg;
			Model.Refresh(EM_ActivityEvent.MageScoreReward);
		}

		private void OnLoginPanel(Message msg)
		{
			Model.F_SetActivityLoginInfo((ResActivityLoginPanelMessage)msg);
		}

		private void OnOperateActivity(Message msg)
		{
			Model.V_SpecialActivityList = ((ResOperateActivityMessage)msg).list;
			Model.Refresh(EM_ActivityEvent.OperateActivity);
		}

		private void OnNationalHaiPoint(Message msg)
		{
			Model.V_NationalHaiPointInfo = (ResActivityNationalHaiPointMessage)msg;
			Model.Refresh(EM_ActivityEvent.NationalDayHaiInfo);
		}

		private void OnKillMonsterPanel(Message msg)
		{
			Model.V_LaborDayVaultInfo = (ResKillMonsterPanelMessage)msg;
			Model.Refresh(EM_ActivityEvent.FestivalVault);
		}

		private void OnNationalShop(Message msg)
		{
			Model.V_NationalShopInfo.F_Refresh((ResActivityNationalShopMessage)msg);
			Model.Refresh(EM_ActivityEvent.NationalDayShop);
		}

		private void OnWorldLevel(Message msg)
		{
			ResWorldLevelMessage m = (ResWorldLevelMessage)msg;
			// The one handler of 700202: the role's world level (WinWorldLevel) and the activities' copy.
			BattleMgr.GetInstance().V_UserModel.m_iWorldLevelExp = m.addPercent;
			BattleMgr.GetInstance().V_UserModel.m_iWorldLevel = m.worldLevel;
			Model.V_forevereWorldLevel = m.worldLevel;
			Model.V_MagicianRankWorldLevel = m.worldLevel;
			Model.Refresh(EM_ActivityEvent.ForevereLevelInfo, m.worldLevel);
		}

		private void OnActivityTreasure(Message msg)
		{
			Model.F_SetCarnivalTaskData((ResActivityTreasureMessage)msg);
		}

		private void OnBriskReward(Message msg)
		{
			int id = ((ResBriskRewardMessage)msg).rewardId;
			if (!Model.V_Rewards.Contains(id)) Model.V_Rewards.Add(id);
			Model.Refresh(EM_ActivityEvent.AddReward, id);
		}

		private void OnBriskInfo(Message msg)
		{
			ResBriskInfoMessage m = (ResBriskInfoMessage)msg;
			Model.F_SetBriskInfo(m.score, m.brisks, m.rewards);
		}

		private void OnBriskInfoOne(Message msg)
		{
			ResBriskInfoOneMessage m = (ResBriskInfoOneMessage)msg;
			Model.F_SetBriskInfoOne(m.brisk, m.score);
		}

		/// <summary>The player's "always show this event" choice (the event id, chosen or not).</summary>
		private void OnBriskActivity(Message msg)
		{
			ResBriskActivityMessage m = (ResBriskActivityMessage)msg;
			Model.Refresh(EM_ActivityEvent.BriskStateChange, m.briskId, m.status);
		}

		/// <summary>
		/// Collect-fu (the card flop): the activity time ("start|end"), the price of a flop, the fu collected, the
		/// fu rewards and the cards; the seconds left run to the end of the activity time.
		/// </summary>
		private void OnFlopData(Message msg)
		{
			ResFlopDataMessage m = (ResFlopDataMessage)msg;
			CollectFuInfo info = new CollectFuInfo();
			info.ActivityTime = m.activeTimeString;
			info.Price = m.cost;
			info.FuNum = m.count;
			info.AwardList = new List<string>();
			foreach (AwardsInfo a in m.fu_awardsInfo) info.AwardList.Add(a.rewards);
			info.Card = new List<MU.Scence.Battle.Model.CardInfo>();
			foreach (MU.Data.Net.CardInfo c in m.flopInfos) info.Card.Add(ToCard(c));
			info.LeftSeconds = Util.F_ConvertDateTimeInt(System.Convert.ToDateTime(m.activeTimeString.Split('|')[1])) - BattleMgr.V_ServerTime;
			Model.F_SetCollectFuInfo(info);
		}

		/// <summary>A card flopped: the card turns (a fu or its award), a fu adds to those collected, the next flop's price.</summary>
		private void OnDoFlop(Message msg)
		{
			ResDoFlopMessage m = (ResDoFlopMessage)msg;
			CollectFuInfo info = Model.F_GetCollectFuInfo();
			if (info == null)
			{
				return;
			}
			info.Price = m.cost;
			for (int i = 0; i < info.Card.Count; i++)
			{
				if (info.Card[i].Id == m.cardInfo.index)
				{
					info.Card[i] = ToCard(m.cardInfo);
				}
			}
			if (m.cardInfo.fuZi > 0)
			{
				info.FuNum++;
			}
			Model.F_SetCollectFuInfo(info);
		}

		private static MU.Scence.Battle.Model.CardInfo ToCard(MU.Data.Net.CardInfo c)
		{
			MU.Scence.Battle.Model.CardInfo card = new MU.Scence.Battle.Model.CardInfo();
			card.Id = c.index;
			card.State = (byte)c.state;
			card.Award = c.awardsInfo != null ? c.awardsInfo.rewards : null;
			return card;
		}

		private void OnCollectWord(Message msg)
		{
			ResCollectWordMessage m = (ResCollectWordMessage)msg;
			Model.F_SetCollectWord(m.endTime, m.collectWordInfos);
		}

		private void OnCollectWordExchange(Message msg)
		{
			ResCollectWordExchangeMessage m = (ResCollectWordExchangeMessage)msg;
			Model.F_SetCollectWordLeft(m.exchangeId, m.canExchangeNum);
		}

		private void OnSevenReward(Message msg)
		{
			Model.F_AddSevenDaysReward(((ResSevenRewardMessage)msg).rewardId);
		}

		/// <summary>The seven-day login state: the days logged in and the rewards already taken.</summary>
		private void OnSeven(Message msg)
		{
			ResSevenMessage m = (ResSevenMessage)msg;
			Model.V_7LoginDays = m.day;
			Model.V_7DaysRewards = new List<int>(m.rewards);
			Model.Refresh(EM_ActivityEvent.SevenDaysRewardChange);
		}

		private void OnGetInvestReward(Message msg) { Model.F_SetInvestInfo(((ResGetInvestRewardMessage)msg).investInfo); }
		private void OnInvest(Message msg)
		{
			ResInvestMessage m = (ResInvestMessage)msg;
			Model.F_SetInvestInfos(m.investNum, m.investInfos);
		}
		private void OnGetMonthlyReward(Message msg) { Model.F_SetMonthCardInvestInfo(((ResGetInvestMonthlyRewardMessage)msg).investInfo); }
		private void OnInvestMonthlyCard(Message msg) { Model.F_SetMonthCardInvestInfos(((ResInvestMonthlyCardMessage)msg).investInfos); }
		private void OnInvestMonthlyCardEnd(Message msg) { Model.F_MonthCardInvestEnd(); }
		private void OnGetInvMonthGoodReward(Message msg) { Model.F_SetTreasuresInvest(((ResGetInvMonthGoodRewardMessage)msg).investInfo); }
		private void OnInvMonthGood(Message msg)
		{
			ResInvMonthGoodMessage m = (ResInvMonthGoodMessage)msg;
			Model.F_SetTreasuresInvests(m.hasBuy != 0, m.investInfos);
		}
		private void OnInvMonthGoodEnd(Message msg) { Model.F_TreasuresInvestEnd(); }
		private void OnGetVipExaltedReward(Message msg) { Model.F_SetVIPInvest(((ResGetVipExaltedRewardMessage)msg).investInfo); }
		private void OnInvestVipExalted(Message msg) { Model.F_SetVIPInvests((ResInvestVipExaltedMessage)msg); }
		private void OnInvestVipExaltedEnd(Message msg) { Model.F_VIPInvestEnd(); }

		private void OnDayConsume(Message msg) { Model.F_SetDayGloryCostInfo((ResActivityLoginDayConsumePanelMessage)msg); }
		private void OnTotalConsume(Message msg) { Model.F_SetGloryCostInfo((ResActivityLoginTotalConsumePanelMessage)msg); }
		private void OnLoginServerPanel(Message msg) { Model.F_SetReturnPrivilegeInfo((ResActivityLoginServerPanelMessage)msg); }
		private void OnCallBackPanel(Message msg) { Model.F_SetRecallInfo((ResActivityLoginCallBackPanelMessage)msg); }
		/// <summary>The players the user can recall (WinRecallPlayerList asked for them when it opened).</summary>
		private void OnCanCallList(Message msg)
		{
			MU.UI.reward.WinRecallPlayerList win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRecallPlayerList) as MU.UI.reward.WinRecallPlayerList;
			if (win != null) win.F_Refresh(((ResActivityLoginCanCallListMessage)msg).canCallList);
		}
		/// <summary>The players who recalled the user, with their codes (WinRecallCodeList asked for them when it opened).</summary>
		private void OnCalledList(Message msg)
		{
			MU.UI.activity.WinRecallCodeList win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRecallCodeList) as MU.UI.activity.WinRecallCodeList;
			if (win != null) win.F_Refresh(((ResActivityLoginCalledListMessage)msg).calledList);
		}

		/// <summary>Level gifts: state and count left per grade; an open level-reward window redraws.</summary>
		private void OnGradeRewardInfo(Message msg)
		{
			ResGradeRewardInfoMessage m = (ResGradeRewardInfoMessage)msg;
			for (int i = 0; i < m.list.Count; i++)
			{
				CLvGiftData data = Model.F_GetLvGiftItem(m.list[i].grade);
				data.V_State = (EM_ActivityLvGiftState)m.list[i].status;
				data.V_Count = m.list[i].avaliableCount;
			}
			Model.Refresh(EM_ActivityEvent.LvGiftInfo);
			MU.UI.WinLevelReward win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinLevelReward) as MU.UI.WinLevelReward;
			if (win != null)
			{
				win.F_RefreshLvGiftWin();
			}
		}

		/// <summary>Spring festival: open (claim) the box qid of the activity.</summary>
		public void F_ReqSpringFestivalRedbag(int activityId, int qid)
		{
			ReqSpringFestivalRedbagMessage msg = new ReqSpringFestivalRedbagMessage();
			msg.activityId = activityId;
			msg.qid = qid;
			Send(msg);
		}

		/// <summary>Spring festival: upgrade the box qid of the activity.</summary>
		public void F_ReqSpringFestivalUpgrade(int activityId, int qid)
		{
			ReqSpringFestivalUpgradeMessage msg = new ReqSpringFestivalUpgradeMessage();
			msg.activityId = activityId;
			msg.qid = qid;
			Send(msg);
		}

		/// <summary>Level gifts: claim the gift of a grade.</summary>
		public void F_ReqGetLvGift(int grade)
		{
			ReqGradeRewardMessage msg = new ReqGradeRewardMessage();
			msg.grade = grade;
			Send(msg);
		}

		private void OnPlayerLevelActivity(Message msg)
		{
			Model.EragonActivityRiseUpData = (ResPlayerLevelActivityPanelMessage)msg;
			Model.Refresh(EM_ActivityEvent.EragonActivityRiseUp);
		}

		private void OnPVPScoreActivity(Message msg)
		{
			Model.EragonActivityPVPScoreData = (ResPVPScoreActivityPanelMessage)msg;
			Model.Refresh(EM_ActivityEvent.EragonActivityCorssServer);
		}

		private void OnPVPScoreRank(Message msg)
		{
			Model.EragonActivityPVPRankData = (ResPVPScoreRankActivityPanelMessage)msg;
			Model.Refresh(EM_ActivityEvent.EragonActivityCorssServer);
		}

		private void OnRedpackActivity(Message msg)
		{
			Model.EragonActivityGiftData = (ResRedpackActivityPanelMessage)msg;
			// A rain of red packs: its time (on Time.time's clock, as EragonGiftTip reads it) and the main UI's gift tip,
			// which opens WinEragonActivityGift.
			if (Model.EragonActivityGiftData.drop)
			{
				Model.EragonActivityGiftLastDropTime = UnityEngine.Time.time;
				MU.UI.MainUIView mainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MU.UI.MainUIView;
				if (mainUI != null && mainUI.V_QueueTip != null)
				{
					mainUI.V_QueueTip.F_InsertTip(EM_QueueTip.EragonGiftMsg, null);
				}
			}
			Model.Refresh(EM_ActivityEvent.EragonActivityGift2);
		}

		private void OnDropActivity2(Message msg)
		{
			Model.EragonActivityGiftExchangeData = (ResDropActivityPanel2Message)msg;
			Model.Refresh(EM_ActivityEvent.EragonActivityGift);
		}

		private void OnMinetaskPanel(Message msg)
		{
			Model.V_MineTaskData = (ResMinetaskPanelMessage)msg;
			Model.Refresh(EM_ActivityEvent.MineTask);
		}

		private void OnSpringFestivalPanel(Message msg)
		{
			Model.F_SetSpringActivityInfo((ResSpringFestivalPanelMessage)msg);
		}

		private void OnRefreshStatue(Message msg)
		{
			List<WorshipStatueInfo> statues = ((ResRefreshStatue)msg).statues;
			Model.V_IsWorshipOpen = statues.Count > 0;
			// Each statue of the list takes its slot (its index): WorshipStatueListView builds its view.
			for (int i = 0; i < statues.Count; i++)
			{
				// A held slot whose owner (as the model reads the list: an unowned slot's id is its index) or job the list changes
				// is a new statue, made anew with the new owner's job's model, name and rank effect; the same owner's name, guild
				// and declaration go onto the held model in place, as a new declaration does (WorshipStatueModel.F_ChangeDeclaration:
				// its head label), so its view and selection stay.
				MU.Entity.WorshipStatueModel held = BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(i);
				MU.Entity.WorshipStatueModel listed = new MU.Entity.WorshipStatueModel(i, statues[i]);
				if (held != null && (held.V_ID != listed.V_ID || held.V_BelongJob != listed.V_BelongJob))
				{
					BattleMgr.GetInstance().V_EntityModel.F_RemoveStatue(i);
				}
				else if (held != null)
				{
					held.V_PlayerName = listed.V_PlayerName;
					held.V_GuideName = listed.V_GuideName;
					held.V_RealGuildName = listed.V_RealGuildName;
					held.V_Declaration = listed.V_Declaration;
					held.F_ChangeDeclaration();
				}
				BattleMgr.GetInstance().V_EntityModel.F_AddStatue(i, statues[i]);
			}
			Model.F_CheckStatueDeclaration();
		}

		private void OnSendComment(Message msg)
		{
			ResSendComment m = (ResSendComment)msg;
			if (m.type == 1)
			{
				// A type-1 comment is the owner's new declaration (WinChangeDeclaration): the statue's head label
				// and the statue's info window take it.
				BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_ChangeDeclaration(m.statueId, m.comment);
				Model.F_CheckStatueDeclaration();
			}
			Model.F_AddComment(m.statueId, m.playerId, m.type, m.comment);
		}

		/// <summary>The answer to the worship panel's check (139502): the statue's info window.</summary>
		private void OnStatueInfo(Message msg)
		{
			ResStatueInfo m = (ResStatueInfo)msg;
			Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinWorshipStatueInfo, true, (Core.Panel.BaseWindow view) =>
			{
				((MU.UI.WinStatueInfo)view).F_Init(m);
			});
		}

		private void OnWorshipStatusChange(Message msg)
		{
			ResWorshipStatusChange m = (ResWorshipStatusChange)msg;
			Model.V_IsInWorshipArea = m.isInArea;
			// The statues' list view shows or hides the main UI's worship panel and selects the nearest statue.
			BattleMgr.GetInstance().V_EntityModel.F_IsStatueAreaChange(m.isInArea);
			// The worship panel shows the time left to the end (in ms) while in the area.
			MU.UI.MainUIView mainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MU.UI.MainUIView;
			if (mainUI != null)
			{
				mainUI.V_WorshipInfo.F_RefreshTime(m.isInArea, m.endTime);
			}
		}

		/// <summary>The flowers and bombs the player has given: the worship panel's counts.</summary>
		private void OnWorshipPanel(Message msg)
		{
			ResWorshipPanel m = (ResWorshipPanel)msg;
			MU.UI.MainUIView mainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MU.UI.MainUIView;
			if (mainUI != null)
			{
				mainUI.V_WorshipInfo.F_RefreshNum(m.giveFlower, m.giveBomb);
			}
		}

		/// <summary>
		/// A give (type 0 a flower, else a bomb) thrown at a statue: the statues' view throws it; the user's own
		/// give starts the cool-down of its button on the worship panel.
		/// </summary>
		private void OnGiveToStatue(Message msg)
		{
			ResGiveToStatue m = (ResGiveToStatue)msg;
			BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_ResWorshipGiveTo(m.playerId, m.statueId, m.type);
			MU.UI.MainUIView mainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MU.UI.MainUIView;
			if (mainUI != null && m.playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
			{
				mainUI.V_WorshipInfo.F_RefreshCountDown(m.type);
			}
		}

		/// <summary>
		/// The statues' comments: each is queued as a bullet comment, which the worship panel's comment layer
		/// (DanmuSystem) takes in its next batch (QuickAddNewComment is one comment shown at once, with its type,
		/// title and text).
		/// </summary>
		private void OnAllWorshipComments(Message msg)
		{
			foreach (WorshipCommentInfo info in ((ResAllWorshipComments)msg).worshipComment)
			{
				foreach (string c in info.comments)
				{
					Model.F_AddComment(info.statueId, 0, 0, c);
				}
			}
		}
		#endregion

		#region requests
		private static void Send(Message msg)
		{
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>A request whose message class the client files do not contain: nothing can be sent.</summary>
		private static void NoMessage(string what)
		{
			Debuger.LogError("ActivityNetLogic: no request message for " + what + " in the client files");
		}

		/// <summary>Asks for an activity's panel (type 16 = details) or claims its reward of the given type.</summary>
		public void F_ReqActivityInfo(int activityId, byte type)
		{
			F_ReqActivityReceiveAward(activityId, type);
		}

		/// <summary>The daily hub's refresh when WinActivity opens (ReqBriskInfo 731001; the reply is ResBriskInfo 732101).</summary>
		public void F_ReqActivityInfo()
		{
			Send(new ReqBriskInfoMessage());
		}

		public void F_ReqActivityReceiveAward(int activityId, byte type)
		{
			ReqActivityReceiveAwardMessage msg = new ReqActivityReceiveAwardMessage();
			msg.activityId = activityId;
			msg.type = type;
			Send(msg);
		}

		public void F_ReqRankInfo(int type, int start, int end)
		{
			ActivityMgr.GetInstance().V_Model.V_CurrentRankType = type;
			ReqRanksQueryMessage msg = new ReqRanksQueryMessage();
			msg.type = type;
			msg.start = start;
			msg.end = end;
			Send(msg);
		}

		public void F_ReqWorshipGiveOp(long playerId, int type)
		{
			ReqGiveToStatue msg = new ReqGiveToStatue();
			msg.playerId = playerId;
			msg.type = type;
			Send(msg);
		}

		public void F_ReqWorshipSendComment(long playerId, int type, string comment)
		{
			ReqSendComment msg = new ReqSendComment();
			msg.playerId = playerId;
			msg.type = type;
			msg.comment = comment;
			Send(msg);
		}

		public void F_ReqStatueInfo(long id)
		{
			ReqStatueInfo msg = new ReqStatueInfo();
			msg.id = id;
			Send(msg);
		}

		public void F_ReqStatues()
		{
			Send(new ReqStatuesInMap());
		}

		public void F_ReqReward(int rewardId)
		{
			ReqBriskRewardMessage msg = new ReqBriskRewardMessage();
			msg.rewardId = rewardId;
			Send(msg);
		}

		public void F_ReqGet7DaysReward(int rewardId)
		{
			ReqSevenRewardMessage msg = new ReqSevenRewardMessage();
			msg.rewardId = rewardId;
			Send(msg);
		}

		public void F_ReqGiftExchange(string code, int type)
		{
			ReqGetGiftPackageMessage msg = new ReqGetGiftPackageMessage();
			msg.code = code;
			msg.type = type;
			Send(msg);
		}

		public void F_ReqGiftExchange(int giftId, int type)
		{
			F_ReqGiftExchange(giftId.ToString(), type);
		}

		public void F_ReqCollectWordPanel()
		{
			Send(new ReqGetCollectWordMessage());
		}

		public void F_ReqCollectWord(int exchangeId)
		{
			ReqCollectWordExchangeMessage msg = new ReqCollectWordExchangeMessage();
			msg.exchangeId = exchangeId;
			Send(msg);
		}

		public void F_ReqMinetaskPanelMessage()
		{
			Send(new ReqMinetaskPanelMessage());
		}

		public void F_ReqMinetaskReceiveAwardMessage(int id)
		{
			ReqMinetaskReceiveAwardMessage msg = new ReqMinetaskReceiveAwardMessage();
			msg.id = id;
			Send(msg);
		}

		public void F_ReqShareArMessage()
		{
			Send(new ReqShareArMessage());
		}

		public void F_ReqFacebookLikeUsMessage()
		{
			Send(new ReqFacebookLikeUsMessage());
		}

		public void F_ReqActivityHaiPointAwardMessage(int awardId)
		{
			ReqActivityHaiPointAwardMessage msg = new ReqActivityHaiPointAwardMessage();
			msg.awardId = awardId;
			Send(msg);
		}

		public void F_ReqActivityNationalHaiPointAwardMessage(bool each, int awardId)
		{
			ReqActivityNationalHaiPointAwardMessage msg = new ReqActivityNationalHaiPointAwardMessage();
			msg.each = each;
			msg.awardId = awardId;
			Send(msg);
		}

		/// <summary>Refreshes the national-day shop, free (with a free refresh left) or paid.</summary>
		public void F_ReqActivityNationalShopMessage(int activityId, bool free)
		{
			ReqActivityNationalShopRefreshMessage msg = new ReqActivityNationalShopRefreshMessage();
			msg.activityId = activityId;
			msg.free = free;
			Send(msg);
		}

		/// <summary>Buys a national-day shop good; the shop's tab waits for the buy (HaiShop with the activity id).</summary>
		public void F_ReqActivityNationalShopBuyMessage(int activityId, int id, int num)
		{
			ReqActivityNationalShopBuyMessage msg = new ReqActivityNationalShopBuyMessage();
			msg.activityId = activityId;
			msg.id = id;
			msg.num = num;
			Send(msg);
			Model.Refresh(EM_ItemTipType.HaiShop, activityId);
		}

		public void F_ReqActivityMagicianCeremondScoreAwardMessage(byte type)
		{
			ReqActivityMagicianCeremondScoreAwardMessage msg = new ReqActivityMagicianCeremondScoreAwardMessage();
			msg.type = type;
			Send(msg);
		}

		public void F_ReqRecallInfo()
		{
			Send(new ReqActivityLoginCallBackPanelMessage());
		}

		public void F_ReqRecallPlayerList()
		{
			Send(new ReqActivityLoginCanCallListMessage());
		}

		public void F_ReqRecallCodeList()
		{
			Send(new ReqActivityLoginCalledListMessage());
		}

		public void F_ReqRecallPlayer(int activityId, long roleId)
		{
			ReqActivityLoginCallBackMessage msg = new ReqActivityLoginCallBackMessage();
			msg.activityId = activityId;
			msg.roleId = roleId;
			Send(msg);
		}

		public void F_ReqSendRecallCode(int activityId, long code)
		{
			ReqActivityLoginCallBackInputSNMessage msg = new ReqActivityLoginCallBackInputSNMessage();
			msg.activityId = activityId;
			msg.sN = code;
			Send(msg);
		}

		public void F_ReqSendRecallCode(int activityId, string code)
		{
			long sn;
			if (long.TryParse(code, out sn))
			{
				F_ReqSendRecallCode(activityId, sn);
			}
		}

		public void F_ReqGetInvestReward(int level)
		{
			ReqGetInvestRewardMessage msg = new ReqGetInvestRewardMessage();
			msg.level = level;
			Send(msg);
		}

		public void F_ReqGetMonthCardInvestReward(int day)
		{
			ReqGetInvestMonthlyCardRewardMessage msg = new ReqGetInvestMonthlyCardRewardMessage();
			msg.day = day;
			Send(msg);
		}

		public void F_ReqBuyTreasuresInvestInfos()
		{
			Send(new ReqInvMonthGoodMessage());
		}

		public void F_ReqGetTreasuresInvestReward(int day)
		{
			ReqGetInvMonthGoodRewardMessage msg = new ReqGetInvMonthGoodRewardMessage();
			msg.day = day;
			Send(msg);
		}

		public void F_ReqVIPInvest(int investType)
		{
			ReqInvestVipExaltedMessage msg = new ReqInvestVipExaltedMessage();
			msg.investType = (byte)investType;
			Send(msg);
		}

		public void F_ReqGetVIPInvestReward(int investId)
		{
			ReqGetVipExaltedRewardMessage msg = new ReqGetVipExaltedRewardMessage();
			msg.investId = investId;
			Send(msg);
		}

		/// <summary>Carnival: move the treasure to the next floor.</summary>
		public void F_ReqUpgradeRewardLevel()
		{
			Send(new ReqActivityTreasureNextFloorMessage());
		}

		/// <summary>Carnival: claim one reward of the current floor (rewardId, its slot index).</summary>
		public void F_ReqCarnivalReward(int rewardId, int index)
		{
			ReqActivityTreasureRewardMessage msg = new ReqActivityTreasureRewardMessage();
			msg.rewardId = rewardId;
			msg.index = index;
			Send(msg);
		}

		/// <summary>Flash sale: the goods list (741001); its reply ResMSGoodsList 741101 fills WinFlashSale.</summary>
		public void F_ReqFlashSaleInfo()
		{
			Send(new ReqMSGoodsListMessage());
		}

		/// <summary>Flash sale: buy num pieces of the goods id.</summary>
		public void F_ReqBuyFlashSale(int id, int num)
		{
			ReqMSBuyGoodsMessage msg = new ReqMSBuyGoodsMessage();
			msg.id = id;
			msg.num = num;
			Send(msg);
		}

		public void F_ReqPreviewFlashSale() { Send(new ReqPreviewMSGoodsListMessage()); }
		public void F_ReqRefreshFlashSale() { Send(new ReqMSRefreshStockMessage()); }
		/// <summary>Collect-fu: the flop panel (ReqFlopData 129001; the reply is ResFlopData 129201).</summary>
		public void F_ReqCollectFuMessage() { Send(new ReqFlopDataMessage()); }

		/// <summary>Collect-fu: flop card no at the price shown (ReqDoFlop 129002; the reply is ResDoFlop 129202).</summary>
		public void F_ReqOpenCard(int no, int price)
		{
			ReqDoFlopMessage msg = new ReqDoFlopMessage();
			msg.index = no;
			msg.cost = price;
			Send(msg);
		}

		/// <summary>Carnival: claim the chosen one (pos 1 or 2) of a reward's two awards, as a floor reward of that slot.</summary>
		public void F_ReqChooseReward(int rewardId, int pos) { F_ReqCarnivalReward(rewardId, pos); }
		public void F_GetEragonActivityGift(int index) { NoMessage("red-pack gift " + index); }
		#endregion
	}
}
