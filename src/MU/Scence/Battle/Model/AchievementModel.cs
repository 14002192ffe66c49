/*
 * Holds the client-side achievement state and several field-only data holders for activity
 * screens. AchievementModel keeps achievements in a dictionary keyed by id. F_InitAllAchieveInfos
 * replaces that dictionary and the totals in one step. The later update methods act only on ids
 * already in the dictionary, so they have no effect until it has run. Reward claims announce their
 * change through Refresh with an event type, while F_CompleteAchievement updates the entry in
 * place without raising one. The other classes here carry fields only and have no behaviour.
 */
using System;
using System.Collections.Generic;
using MU.UI.Achievement;
using Core;
using MU.Data.Net;
using MU.Define;

namespace MU.Scence.Battle.Model
{
	/// <summary>
	/// 成就Model
	/// </summary>
	public class AchievementModel : Core.MVC.Model
	{
		
		public List<CAchieveData> V_RecentAchieve = new List<CAchieveData>();
		/// <summary>
		/// 所有的成就信息
		/// </summary>
		Dictionary<int, CAchieveData> m_AchieveInfos = new Dictionary<int, CAchieveData>();
		/// <summary>
		/// 获得成就点的总数
		/// </summary>
		public int V_TotalPoints = 0;

        /// <summary>
        /// 成就称号信息
        /// </summary>
        public string V_CurTitle;
        public string V_NextTitle;
        public int V_NeedPoint;

        public List<int> V_LastFinishIds = null;
        
		/// <summary>
		/// 接收坑爹的无差别成就激活包
		/// </summary>
		public void F_InitAllAchieveInfos(Dictionary<int, CAchieveData> pDict, List<int> lastIds, int total)
		{
			// The caller's dictionary is stored by reference, not copied, so later changes the
			// caller makes to it show up here.
			m_AchieveInfos = pDict;
            V_LastFinishIds = lastIds;
            V_TotalPoints = total;
			// Refresh fires only after all three fields are set, so listeners see the new
			// dictionary, ids and total together.
			Refresh(EM_AchieveEventType.AchieveTypeInfo);
		}


		/// <summary>
		/// 获得奖励成功
		/// </summary>
		public void F_GetAwardSuccess(int pAchievementId)
		{
			// An unknown id is ignored quietly, and no GetReward event is raised for it.
			if (m_AchieveInfos.ContainsKey(pAchievementId))
			{
				// This sets the flag on the shared entry object, so any reference returned earlier
				// by F_GetAchieveData also shows it.
				m_AchieveInfos[pAchievementId].V_HasGet = true;
				Refresh(EM_AchieveEventType.GetReward, pAchievementId);
			}
		}


		/// <summary>
		/// 获得某个成就
		/// </summary>
		public CAchieveData F_GetAchieveData(int id)
		{
			// Returns null both when the dictionary itself is null and when the id is absent. For
			// example, asking for id 5 when only ids 1 and 2 are stored gives null.
			if ((m_AchieveInfos != null) && (m_AchieveInfos.ContainsKey(id)))
			{
				return m_AchieveInfos[id];
			}

			return null;
		}

		/// <summary>
		/// 通知成就完成
		/// </summary>
		public void F_CompleteAchievement(Data.Net.AchievementInfo info)
		{
			// Only ids already known are updated. The existing entry object is changed in place,
			// so references handed out earlier see the new values.
			if (m_AchieveInfos.ContainsKey(info.achievenmentId))
			{
				//状态发送了变化
				m_AchieveInfos[info.achievenmentId].F_UpdateAllAttr(info);
			}
		}
	}

    /// <summary>
    /// 排行榜上的数据
    /// </summary>
    public class MyRankInfo
    {
        /// <summary>
        /// Starts at -1 until a value is assigned.
        /// </summary>
        public int V_Rank = -1;
        public string V_Name;
        public int V_Job;
        public long V_Value;
        public long V_PlayerId;
        public int V_NewTitleId;
    }

    /// <summary>
    /// 合服七天数据
    /// </summary>
    public class CombineChargeInfo
    {
        public int V_StartTime;
        public int V_LeftTime;
        public int V_Charge;
        public bool V_CanGet;
        /// <summary>
        /// Defaults to true, so the package counts as expired until it is set otherwise.
        /// </summary>
        public bool V_OutofTime = true;//充值礼包是否已经过时
        public List<int> V_AwardList = new List<int>();
    }

    /// <summary>
    /// 登陆信息
    /// </summary>
    public class ActivityLoginInfo
    {
        public int V_ActivityId;
        public int V_StartTimestamp;
        public int V_EndTimestamp;
        public List<Data.Net.AwardShowBean> V_List;
    }

    /// <summary>
    /// 消费信息
    /// </summary>
    public class GloryCostInfo
    {
        public int V_ActivityId;
        public int V_LeftSeconds;
        public List<Data.Net.LoginConsumeBean> V_List = new List<Data.Net.LoginConsumeBean>();
    }

    /// <summary>
    /// 每日消费信息
    /// </summary>
    public class DayGloryCostInfo
    {
        public int V_ActivityId;
        public int V_LeftSeconds;
        public int V_CurConsume;
        public int V_NeedConsume;
        public byte V_Status;
        public List<Data.Net.ItemInfo> V_AwardInfo = new List<Data.Net.ItemInfo>();
    }

    /// <summary>
    /// 跨服答题信息
    /// </summary>
    public class CrossServerAnswerInfo
    {
        public int V_QuestionId;
        public int V_QuestionLeftChance;
        public int V_QuestionLeftSeconds;
        public int V_PlayerLeftChance;
        public string V_QuestionDes;
        public string[] V_AnswerList;
        public bool V_Success;
    }

    /// <summary>
    /// 队长商店数据
    /// </summary>
    public class CaptainShopInfo
    {
        public int V_Type;
        public string V_ItemStr;
        public int V_LimitCount;
        public int V_EndTime;
        public int V_Price;
    }

    /// <summary>
    /// 收服奇迹团
    /// </summary>
    public class CollectFuInfo
    {
        public bool isPlay = false;
        public bool isShow = false;
        public int Price;
        public int FuNum;
        public List<CardInfo> Card;
        public List<string> AwardList;
        public int LeftSeconds;
        /// <summary>
        /// Stays null until a time string is assigned, so readers must handle null.
        /// </summary>
        public string ActivityTime = null;
        public bool isCanOpen = false;
        public int AnimeTag;//翻牌 蓝卡随机
    }

    public class CardInfo
    {
        public int Id;
        public byte State;
        public string Award;
    }

    /// <summary>
    /// 玩家召回信息
    /// </summary>
    public class CRecallInfo
    {
        public int V_RecallActivityId;
        public int V_RecallEndTime;
        public int V_RecallNum;
        public int V_RecallSN;
        /// <summary>
        /// Starts as an empty string rather than null, so it can be used as text without a null
        /// check.
        /// </summary>
        public string V_RecallMsg = string.Empty;
        public bool V_HasGetReward;
        public int V_CurActivityDay;
        public int V_TotalActivityDay;
        public int V_ActivityVal;
        public int V_WorldLv;
    }

    /// <summary>
    /// 老玩家回归特权
    /// </summary>
    public class CReturnPrivilegeInfo
    {
        public int V_EndTime;
        public bool V_HasBossCD;
        //经验找回
        public bool V_HasExpBuff;
        public int V_ExpRate;
        //副本经验找回
        public bool V_HasDungeonExpBuff;
        public int V_DungeonExpRate;
    }
}
