/*
 * Response message with id 142203 whose body is one int, rage, written and read on its own.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 返回遗忘水晶状态改变
 */
public class ResOblivionRageMessage : Message
{
    /// <summary>
    /// This field is a full int on the wire, so any int value round-trips unchanged.
    /// </summary>
    private int _rage;


    public ResOblivionRageMessage()
    {
    }

    public int rage {
        set { _rage = value; }
        get { return _rage; }
    }

    protected override bool writing()
    {
        writeInt(rage);
        return true;
    }

    public override int getId()
    {
        return 142203;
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
            rage = readInt();
        return true;
    }
}

}
