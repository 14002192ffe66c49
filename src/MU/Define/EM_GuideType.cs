namespace MU.Define
{
    /// <summary>
    /// Members as the code names them. Three values are fixed by their callers: the tower button's guide
    /// is 23 (PanelActivityIcon adds 23 to it, OnClickTowerBtn hides Tower), the settings panel's is 38
    /// (WinSystemSet steps on from guide 38 by hiding OpenSettingPanelGuide) and the ring activity
    /// row's 54 (RingActivityItem adds 54, its claim hides RingActivity_Panel); the rest run in order.
    /// </summary>
    public enum EM_GuideType
    {
        AutoBuyMedicSettingGuide,
        GuideOffline60,
        GuideOffline57,
        GuideOffline58,
        EudemonDungeon_Enter,
        NumericalPromote,
        RingChallengeProcessGuide,
        RingChapterCheck,
        None,
        FirstCompTask,
        FirstLeadDailyTask,
        AcceptGuideGuildTask,
        GuildBattleGuide,
        PersonalBoss,
        Eudemon_Get,
        MainAddPoint,
        GuideActivity_Shangjin,
        ExtraRewardGuildTask,
        ExtraRewardDailyTask,
        FirstTaskMonsterChange,
        MapTaskMonsterChange,
        FirstRunDailyTask,
        Rune_RuneBtn,
        Tower = 23,
        Rune_Embed,
        Rune_Swallow,
        Rune_Upgrade,
        Rune_Pack,
        Rune_ReturnMainUI,
        Rune_FirstRune,
        Rune_OneKeySwallow,
        RoleAddPoint,
        BossFatigue,
        Ring2ChallengeFindNpcGuide,
        FirstGame,
        CloseAddPoint,
        RingActivity_MainUI,
        OpenSettingPanelGuide = 38,
        RingActivity_Panel = 54,
    }
}
