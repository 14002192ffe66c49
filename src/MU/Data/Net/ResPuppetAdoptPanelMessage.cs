/*
 * Response message with id 122404 that carries a name string, followed by two longs, endTime and
 * entrustTime. All three are written and read in that order.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 领养面板信息返回
 */
public class ResPuppetAdoptPanelMessage : Message
{
    private string _name;
    private long _endTime;
    private long _entrustTime;


    public ResPuppetAdoptPanelMessage()
    {
    }

    public string name {
        set { _name = value; }
        get { return _name; }
    }

    public long endTime {
        set { _endTime = value; }
        get { return _endTime; }
    }

    public long entrustTime {
        set { _entrustTime = value; }
        get { return _entrustTime; }
    }

    protected override bool writing()
    {
        writeString(name);
        // endTime goes out before entrustTime. Both are longs, so a swap on only one side would
        // decode cleanly but exchange their values.
        writeLong(endTime);
        writeLong(entrustTime);
        return true;
    }

    public override int getId()
    {
        return 122404;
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
            name = readString();
            endTime = readLong();
            entrustTime = readLong();
        return true;
    }
}

}
