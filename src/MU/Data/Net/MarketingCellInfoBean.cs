namespace MU.Data.Net
{
/// <summary>
/// One market listing in full (ResMarketingQueryDetailMessage): listing id, seller id and name,
/// unit and total price, the time it leaves the shelf, then the listed item itself.
/// </summary>
public class MarketingCellInfoBean : Bean {
    private long _itemId;
    private long _roleId;
    private string _playerName;
    private int _unitprice;
    private int _price;
    private long _deleteTime;
    private ItemInfo _itemdata;
    public MarketingCellInfoBean()
    {
    }

    /// <summary>The listing's id (the item's id while it is on the shelf).</summary>
    public long itemId
    {
        set { _itemId = value; }
        get { return _itemId; }
    }

    /// <summary>The seller's role id.</summary>
    public long roleId
    {
        set { _roleId = value; }
        get { return _roleId; }
    }

    public string playerName
    {
        set { _playerName = value; }
        get { return _playerName; }
    }

    public int unitprice
    {
        set { _unitprice = value; }
        get { return _unitprice; }
    }

    public int price
    {
        set { _price = value; }
        get { return _price; }
    }

    public long deleteTime
    {
        set { _deleteTime = value; }
        get { return _deleteTime; }
    }

    public ItemInfo itemdata
    {
        set { _itemdata = value; }
        get { return _itemdata; }
    }

    /// <summary>
    /// itemdata is written inline last, so it must be set before writing.
    /// </summary>
    protected override bool writing()
    {
        writeLong(itemId);
        writeLong(roleId);
        writeString(playerName);
        writeInt(unitprice);
        writeInt(price);
        writeLong(deleteTime);
        writeBean(itemdata);
        return true;
    }

    protected override bool reading()
    {
        itemId = readLong();
        roleId = readLong();
        playerName = readString();
        unitprice = readInt();
        price = readInt();
        deleteTime = readLong();
        itemdata = readBean<ItemInfo>();
        return true;
    }
}
}
