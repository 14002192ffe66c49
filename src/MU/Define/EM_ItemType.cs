namespace MU.Define
{
    /// <summary>
    /// Members as the code names them. AuctionMyBagItem fixes Artifact (item type 71, shown with its
    /// artifact stage) and TotemModel fixes Totem (item type 74, totem equipment); the equipment types
    /// that CItemBase.V_IsEquip pairs are those GuildStoreItem, AuctionMyBagPutaway and NewOpenItemView
    /// build as equipment: Equip 1 and Wing 20; ItemConfigDB's shield list fixes the shield's star-exp
    /// item (type 85, the dust WinShieldDustDecompose breaks down and CheckShieldView counts). The others
    /// run in order.
    /// </summary>
    public enum EM_ItemType
    {
        ItemType_Shield_ExpItem = 85,
        Artifact = 71,
        ResetDaySpiritMax,
        ShieldExp,
        Totem = 74,
        MagicBook = 5,
        HorseSkill,
        DiamondConsumeGift,
        TotemProps,
        ResolueMaterial,
        Equip = 1,
        Wing = 20,
        NewTitle,
        HolidayExchange,
    }
}
