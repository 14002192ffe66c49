/*
 * Auction notifications numbered 0 to 4 in declaration order.
 */
namespace MU.Define
{
    public enum EM_AuctionEventType
    {
        AuctionListInfo,
        BuyItem,
        MyPutawayListInfo,
        TradeRecord,
        Preview,
    }
}
