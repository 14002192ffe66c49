namespace MU.Define
{
    /// <summary>
    /// Members as the code names them. TotemModel fixes Totem (item type 74, totem equipment); the
    /// others run in order.
    /// </summary>
    public enum EM_ItemType
    {
        ItemType_Shield_ExpItem,
        Artifact,
        ResetDaySpiritMax,
        ShieldExp,
        Totem = 74,
        MagicBook = 5,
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
