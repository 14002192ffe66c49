namespace MU.Define
{
    /// <summary>
    /// Protocol ids that the rune and shield NetLogics register by name; each value is the id of the
    /// message class registered with it (its getId()).
    /// </summary>
    public enum MessageID
    {
        /// <summary>ResOtherRuneInfosMessage</summary>
        MessageID_OtherRune = 731309,
        /// <summary>ResUpgradeRuneMessage</summary>
        MessageID_ReqSwallow = 731304,
        /// <summary>ResRuneLotteryMessage</summary>
        MessageID_RuneDrawReqs = 731307,
        /// <summary>ResShieldInfoMessage</summary>
        MessageID_Shield = 744101,
        /// <summary>ResShieldChangeMessage</summary>
        MessageID_ShieldChanged = 744106,
        /// <summary>ResShieldStarMessage</summary>
        MessageID_ShieldStar = 744109,
        /// <summary>ResShieldUpgradeMessage</summary>
        MessageID_Shield_Lvup = 744102,
        /// <summary>ResShieldSkillInfoMessage</summary>
        MessageID_Shield_SkillInfos = 744104,
        /// <summary>ResShieldAdvancedMessage</summary>
        MessageID_Shield_Stage = 744103,
        /// <summary>ResShieldSkillStudyMessage</summary>
        MessageID_Shield_StudySkill = 744105,
        /// <summary>ResSwallowRuneMessage</summary>
        MessageID_SwallowReMv = 731303,
        /// <summary>ResEmbedRuneChangedMessage</summary>
        RuneEmbedChanged = 731341,
        /// <summary>ResRuneMiscChangedMessage</summary>
        RuneInMiscChanged = 731344,
        /// <summary>ResRuneAddedMessage</summary>
        RuneInPackAdd = 731342,
        /// <summary>ResRuneRemovedMessage</summary>
        RuneInPackRemove = 731343,
        /// <summary>ResAllRuneInfoMessage</summary>
        RuneList = 731340,
        /// <summary>ResShieldExpChangeMessage</summary>
        ShieldExpChanged = 744107,
        /// <summary>ResShieldStarExpChangeMessage</summary>
        ShieldStarExpChanged = 744108,
    }
}
