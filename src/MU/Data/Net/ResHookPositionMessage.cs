/*
 * Response message with id 701101 that reports a map id, two position flags as bytes and two times
 * as longs. writing() and reading() share the order mapId, defined, definedPos, usableTime,
 * activeTime, which is the wire layout.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 位置挂机回复
 */
public class ResHookPositionMessage : Message
{
    private int _mapId;
    private byte _defined;
    private byte _definedPos;
    /// <summary>
    /// These two times are longs here, while ResOfflineLurceMessage carries fields with the same
    /// names as ints and in the opposite order.
    /// </summary>
    private long _usableTime;
    private long _activeTime;


    public ResHookPositionMessage()
    {
    }

    public int mapId {
        set { _mapId = value; }
        get { return _mapId; }
    }

    public byte defined {
        set { _defined = value; }
        get { return _defined; }
    }

    public byte definedPos {
        set { _definedPos = value; }
        get { return _definedPos; }
    }

    public long usableTime {
        set { _usableTime = value; }
        get { return _usableTime; }
    }

    public long activeTime {
        set { _activeTime = value; }
        get { return _activeTime; }
    }

    protected override bool writing()
    {
        writeInt(mapId);
        writeByte(defined);
        writeByte(definedPos);
        // usableTime is written before activeTime. If only one side swapped them, the message
        // would still decode, but the two values would be exchanged.
        writeLong(usableTime);
        writeLong(activeTime);
        return true;
    }

    public override int getId()
    {
        return 701101;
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
            mapId = readInt();
            defined = readByte();
            definedPos = readByte();
            usableTime = readLong();
            activeTime = readLong();
        return true;
    }
}

}
