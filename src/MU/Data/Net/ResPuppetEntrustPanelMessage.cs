/*
 * Response message with id 122405 that carries an adopt name string, an end time as a long, and
 * two bytes: autoRestart and progress. Everything is written and read in that order.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 托管面板信息返回
 */
public class ResPuppetEntrustPanelMessage : Message
{
    private string _adoptName;
    private long _endTime;
    /// <summary>
    /// These are bytes, so autoRestart and progress can each only carry values from 0 to 255.
    /// </summary>
    private byte _autoRestart;
    private byte _progress;


    public ResPuppetEntrustPanelMessage()
    {
    }

    public string adoptName {
        set { _adoptName = value; }
        get { return _adoptName; }
    }

    public long endTime {
        set { _endTime = value; }
        get { return _endTime; }
    }

    public byte autoRestart {
        set { _autoRestart = value; }
        get { return _autoRestart; }
    }

    public byte progress {
        set { _progress = value; }
        get { return _progress; }
    }

    protected override bool writing()
    {
        writeString(adoptName);
        writeLong(endTime);
        // autoRestart is written before progress. Both are single bytes, so if only one side
        // swapped them, the two values would be exchanged with no error.
        writeByte(autoRestart);
        writeByte(progress);
        return true;
    }

    public override int getId()
    {
        return 122405;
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
            adoptName = readString();
            endTime = readLong();
            autoRestart = readByte();
            progress = readByte();
        return true;
    }
}

}
