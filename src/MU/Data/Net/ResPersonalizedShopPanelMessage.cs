/*
 * Response message with id 105301 that carries a state byte, an items string, a price, the times
 * left and an end time. writing() and reading() use that same order as the wire layout.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 商店面板信息
 */
public class ResPersonalizedShopPanelMessage : Message
{
    private byte _state;
    /// <summary>
    /// Item data arrives as a single string rather than a list of beans, and it stays null until it
    /// is set or read.
    /// </summary>
    private string _items;
    private int _price;
    private int _timesLeft;
    /// <summary>
    /// endTime is an int here, while the endTime fields in the puppet and buff messages are longs.
    /// The reader must use readInt at this position.
    /// </summary>
    private int _endTime;


    public ResPersonalizedShopPanelMessage()
    {
    }

    public byte state {
        set { _state = value; }
        get { return _state; }
    }

    public string items {
        set { _items = value; }
        get { return _items; }
    }

    public int price {
        set { _price = value; }
        get { return _price; }
    }

    public int timesLeft {
        set { _timesLeft = value; }
        get { return _timesLeft; }
    }

    public int endTime {
        set { _endTime = value; }
        get { return _endTime; }
    }

    protected override bool writing()
    {
        writeByte(state);
        // The string sits between the state byte and the three ints, so a change to its position
        // must be mirrored in reading().
        writeString(items);
        writeInt(price);
        writeInt(timesLeft);
        writeInt(endTime);
        return true;
    }

    public override int getId()
    {
        return 105301;
    }

    public string getQueue()
    {
        return null;
    }

    public string getServer()
    {
        return null;
    }

    protected override bool reading()
    {
            state = readByte();
            items = readString();
            price = readInt();
            timesLeft = readInt();
            endTime = readInt();
        return true;
    }
}

}
