/*
 * Activity notification keys stored as plain int constants and numbered by position.
 * BriskInfoChange is 0 and each later member is one higher, so FBLive, the 71st member, is 70.
 */
namespace MU.Define
{
    public enum EM_ActivityEvent
    {
        /// <summary>
        /// No member sets an explicit value. Inserting or removing one anywhere shifts the number
        /// of every member below it, which matters to any code that keeps or compares the raw
        /// integer.
        /// </summary>
        BriskInfoChange,
        AddReward,
        SignChange,
        LvGiftInfo,
        CollectWord,
        IsShowTip,
        ActivityInfo,
        ActivityValChange,
        /// <summary>
        /// This member is 8. EM_EventType.BriskStateChange is a separate member worth 44 there, and
        /// the two enum types do not convert into each other implicitly.
        /// </summary>
        BriskStateChange,
        CollectWordTimeOut,
        Rank,
        NewOpenShopInfo,
        KaiFuInfoChange,
        SevenDaysRewardChange,
        ChargeActivity,
        FirstCharge,
        CombineCharge,
        InvestInfos,
        InvestSingleInfo,
        MonthCardInvestInfos,
        MonthCardInvestSingleInfo,
        MonthCardInvestEnd,
        TreasuresInvestInfos,
        SingleTreasuresInvestInfo,
        TreasuresInvestEnd,
        VIPInvestInfos,
        SingleVIPInvestInfo,
        VIPInvestEnd,
        ChargeRewardStateInfo,
        GainChargeReward,
        ForevereLevelInfo,
        FirewokeInfo,
        MergeLoginEvent,
        MergeFirstEvent,
        NationalDayHaiInfo,
        NationalDayShop,
        EarninReplevyListUpdateEvent,
        IOSUpgradeRewardEvent,
        HaiInfoChangeEvent,
        FestivalGiftBag,
        ActivityLogin,
        GloryCost,
        DayGloryCost,
        FestivalExchange, //--节日兑换
        MageAll,    //---全服魔力时间
        MageCome,   //--玩家来了
        MageScore,  //--幸运值改变
        MagicianRankInfo, //--排行信息
        MageScoreRank,  // --积分排名信息
        MageScoreReward,//-- 积分奖励
        IdentifyInfo,           // 自己的鉴宝信息
        AddIndentifyRecord,     // 鉴宝记录
        IdentifyResult,         // 鉴宝结果
        OperateActivity,
        UpdateSnowBallInfo,     // 雪球战斗信息更新
        CaptainShopInfo,        // 船长商店信息
        ARShareReward,          // Facebook分享领奖成功
        SpringFesActivityInfo,        // 鸡零狗碎
        CollectFu,//-收集福卡
        FestivalVault, //劳动宝箱
        MineTask,      //采矿任务
        RecallInfo,//召回
        EragonActivityRiseUp, //一袋活动龙进阶
        EragonActivityCorssServer,//跨服内购活动
        EragonActivityGift,//神装好礼
        EragonActivityGift2,//神装好礼2
        AddNewComment, // Banner更新
        ChanegDeclaration, //分享宣言改变
        QuickAddNewComment, //加速加新评论
        CarnivalTask,   // 嘉年华
        /// <summary>
        /// This is the last member, so a new one added after it gets 71 and no existing value
        /// moves.
        /// </summary>
        FBLive, // facebook live
    }
}
