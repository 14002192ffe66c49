/*
 * Request message with id 701004 and an empty body. Both serialization methods return true without
 * touching the stream.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 寻找挂机请求
 */
public class ReqHookSeekMessage : Message
{

    public ReqHookSeekMessage()
    {
    }

    protected override bool writing()
    {
        return true;
    }

    public override int getId()
    {
        return 701004;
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
