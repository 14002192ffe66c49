namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_GuideType
    {
        OpenSettingPanelGuide,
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
        Tower,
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
        Rune_Embed,
        Rune_Swallow,
        Rune_Upgrade,
        Rune_Pack,
        Rune_ReturnMainUI,
        Rune_FirstRune,
        Rune_OneKeySwallow,
        RoleAddPoint,
        BossFatigue,
        RingActivity_Panel,
        Ring2ChallengeFindNpcGuide,
        FirstGame,
        CloseAddPoint,
        RingActivity_MainUI,
    }
}
