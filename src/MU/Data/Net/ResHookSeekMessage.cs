/*
 * Response message with id 701102 and an empty body. writing() and reading() return true at once,
 * so the id alone carries the response.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 寻找挂机回复
 */
public class ResHookSeekMessage : Message
{

    public ResHookSeekMessage()
    {
    }

    protected override bool writing()
    {
        return true;
    }

    public override int getId()
    {
        return 701102;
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
