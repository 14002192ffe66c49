namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_ItemTipType
    {
        WaysForAchieving,
        TakeOut,
        FromBagEquip,
        EquipShow,
        ItemOnlyShow,
        Shop,
        PutAway,
        HaiShop,
        Donate,
        FindAwardPutIn,
        Fashion,
        BagFashion,
        NotButtonFashion,
        FlashSaleFashion,
        None,
        Exchange,
        Totem,
        AuctionBuy,
        SoldOut,
        AuctionTradeRecord,
    }
}
