/*
 * Request message with id 105302 and an empty body. Both serialization methods return true at
 * once, so the id alone carries the request.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 小店购买
 */
public class ReqPersonalizedShopBuyMessage : Message
{

    public ReqPersonalizedShopBuyMessage()
    {
    }

    protected override bool writing()
    {
        return true;
    }

    public override int getId()
    {
        return 105302;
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
        return true;
    }
}

}
