/*
 * Request message with id 701002 and an empty body. writing() and reading() do nothing and return
 * true, so the message id alone carries the request.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 挂机位置挂机请求
 */
public class ReqHookPositionMessage : Message
{

    public ReqHookPositionMessage()
    {
    }

    protected override bool writing()
    {
        return true;
    }

    public override int getId()
    {
        return 701002;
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
