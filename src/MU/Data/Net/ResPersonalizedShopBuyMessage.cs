/*
 * Response message with id 105303 whose body is one int, timesLeft. The shop messages here use ids
 * 105301 to 105303.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 商店购买返回
 */
public class ResPersonalizedShopBuyMessage : Message
{
    /// <summary>
    /// This field has the same name and int width as the timesLeft field in
    /// ResPersonalizedShopPanelMessage.
    /// </summary>
    private int _timesLeft;


    public ResPersonalizedShopBuyMessage()
    {
    }

    public int timesLeft {
        set { _timesLeft = value; }
        get { return _timesLeft; }
    }

    protected override bool writing()
    {
        writeInt(timesLeft);
        return true;
    }

    public override int getId()
    {
        return 105303;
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
            timesLeft = readInt();
        return true;
    }
}

}
