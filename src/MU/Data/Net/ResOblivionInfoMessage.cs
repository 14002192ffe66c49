/*
 * Response message with id 142201 that carries two longs, buffAriseTime and then buffEndTime,
 * written and read in that order.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 返回遗忘游戏信息
 */
public class ResOblivionInfoMessage : Message
{
    private long _buffAriseTime;
    private long _buffEndTime;


    public ResOblivionInfoMessage()
    {
    }

    public long buffAriseTime {
        set { _buffAriseTime = value; }
        get { return _buffAriseTime; }
    }

    public long buffEndTime {
        set { _buffEndTime = value; }
        get { return _buffEndTime; }
    }

    protected override bool writing()
    {
        // The arise time comes first on the wire. Since both values are longs, a swap on one side
        // would go unnoticed by the decoder.
        writeLong(buffAriseTime);
        writeLong(buffEndTime);
        return true;
    }

    public override int getId()
    {
        return 142201;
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
            buffAriseTime = readLong();
            buffEndTime = readLong();
        return true;
    }
}

}
