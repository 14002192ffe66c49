/*
 * Response message with id 142202 that carries a player id, a target as two longs, and then a
 * needed duration as an int.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 返回将要开始采集水晶
 */
public class ResOblivionStartGatherMessage : Message
{
    private long _playerId;
    private long _target;
    private int _needDuration;


    public ResOblivionStartGatherMessage()
    {
    }

    public long playerId {
        set { _playerId = value; }
        get { return _playerId; }
    }

    public long target {
        set { _target = value; }
        get { return _target; }
    }

    public int needDuration {
        set { _needDuration = value; }
        get { return _needDuration; }
    }

    protected override bool writing()
    {
        // The order is playerId, target, needDuration. Both ids are longs, so swapping them would
        // decode without error but give the wrong meaning.
        writeLong(playerId);
        writeLong(target);
        writeInt(needDuration);
        return true;
    }

    public override int getId()
    {
        return 142202;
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
            playerId = readLong();
            target = readLong();
            needDuration = readInt();
        return true;
    }
}

}
