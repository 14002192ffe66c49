/*
 * Response message with id 142206 and an empty body. Both serialization methods return true
 * without touching the stream.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 返回到达物品地点
 */
public class ResOblivionUseSuccess : Message
{

    public ResOblivionUseSuccess()
    {
    }

    protected override bool writing()
    {
        return true;
    }

    public override int getId()
    {
        return 142206;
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
