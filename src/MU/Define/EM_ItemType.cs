namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_ItemType
    {
        ItemType_Shield_ExpItem,
        Artifact,
        ResetDaySpiritMax,
        ShieldExp,
        Totem,
        MagicBook,
        HorseSkill,
        DiamondConsumeGift,
        TotemProps,
        ResolueMaterial,
        Equip,
        Wing,
        NewTitle,
        HolidayExchange,
    }
}
