namespace MU.Data.Net
{
/// <summary>
/// One auction listing (512005, 512007, 512009): the seller's id and the goods id that
/// ReqAuctionShowItemMessage names a listing by, the price and count that ReqAuctionAddMessage
/// puts up, then the goods itself.
/// </summary>
public class AuctionInfoBean : Bean {
    private long _playerId;
    private long _goodsid;
    private int _price;
    private int _num;
    private ItemInfo _item;
    public AuctionInfoBean()
    {
    }

    public long playerId
    {
        set { _playerId = value; }
        get { return _playerId; }
    }

    public long goodsid
    {
        set { _goodsid = value; }
        get { return _goodsid; }
    }

    public int price
    {
        set { _price = value; }
        get { return _price; }
    }

    public int num
    {
        set { _num = value; }
        get { return _num; }
    }

    public ItemInfo item
    {
        set { _item = value; }
        get { return _item; }
    }

    protected override bool writing()
    {
        writeLong(playerId);
        writeLong(goodsid);
        writeInt(price);
        writeInt(num);
        writeBean(item);
        return true;
    }

    protected override bool reading()
    {
        playerId = readLong();
        goodsid = readLong();
        price = readInt();
        num = readInt();
        item = readBean<ItemInfo>();
        return true;
    }
}
}
