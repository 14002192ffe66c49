/*
 * Client-wide event keys, declared internal so only this assembly can name them. Values follow
 * position from SocketConnect 0 to OnEventWindowsEffectFinish 49, and the comment-only lines
 * between members take no number.
 */
namespace MU.Define
{
    internal enum EM_EventType
    {
        SocketConnect,
        SocketError,
        ChangeMap,
        SkillStartCoolDown,
        DropItemShowHide,
        ItemChanged,
        GetOutMonsterBook,
        GetLineInfo,
        TeamMemberChanged,
        GoPassDynamicBlock,
        ApplicationFocus,
        MapAllLoadingFinish,
        SubLoadingFinish,
        CrossServerStateChange,          // 跨服战场相关状态
        CrossServerInvadeStateChange,   // 跨服战场入侵状态改变
        // 声音播放
        PlaySound,
        PlayUISound,

        // 转盘抽奖抽到奖励
        RingActivityGainReward,
        /// <summary>
        /// FunctionOpen is 18. FunctionOpenChanged further down is a separate value, 47.
        /// </summary>
        FunctionOpen ,
        RingDungeonAnimationState,
        DropItemAnimationFinish,
        RingFightScoreAnimationEnd,

        ShowUIGuide,
        HideUIGuide,
        AcceptNewTask,
        ShowUpGradeEf,
        DungeonStartCountDownOver, // 副本区域内开始倒计时结束
        UseSkill,
        ShowUICommonMask,
        EnemyAppear,
        AthenaDamageRankInfoMessage,
        DungeonMessage,
        AthenaMonsterInfoMessage,
        MonsterSayMessage,
        CommonTowerDefenseReady2CreateMonsterMessage,
        MonsterSpeakMessage, // 再刷一波触发
        ActivityLoginPanelMessage,
        CloseFunctionMessage,       // 关闭功能图标
        AthenaClosingPanelMessage,
        QuitDungeonMessage,
        QuitGuildMessage,   // 退出工会后的信息
        CrossServerAnswerStage, // 跨服战场答题阶段
        CrossServerAnswerInfo,  // 跨服战场答题信息
        CleanChatMapTypeData,   // 清除地图聊天数据
        /// <summary>
        /// This member is 44 and is unrelated to EM_ActivityEvent.BriskStateChange (8) despite the
        /// shared name; the two enum types do not convert implicitly.
        /// </summary>
        BriskStateChange,   //活跃状态改变（传奇活跃值）
        RefreshAccountBindState,
        JailInfoChange,
        FunctionOpenChanged,
        LoginSuccess,
        /// <summary>
        /// This is the last member, at 49. Appending after it keeps earlier values, while inserting
        /// above it shifts them.
        /// </summary>
        OnEventWindowsEffectFinish,
    }
}
