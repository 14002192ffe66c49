namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_GlobalDataType
    {
        GuildStudyLevelUp,
        LvGiftCanGet,
        UpgradeRuneEmbedGroove,
        NewTitle,
        UpgradeHorse,
        EquipExchange,
        UpgradeSuit,
        UnLockEudemon,
        EudemonSwallow,
        RingSPLevelUp,
        OpenGuildTask,
        EudemonExp,
        WingRefine,
        GodRebuild,
        SoulAwakening,
        DragonAwakening,
        TotemActive,
        TotemBetterEquip,
        TotemStrength,
        UpgradeLadderRing,
        UpgradeMobaRing,
        InVadeRingActive,
        InVadeRingUpGrade,
        DefendRingActive,
        DefendRingUpGrade,
        NewRingMastery,
        RingMastery,
        TalismanEquip,
        TalismanStrength,
        UpgradeEquipMak,
        UpgradeDragon,
        UnlockDragon,
    }
}
