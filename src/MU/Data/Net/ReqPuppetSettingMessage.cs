/*
 * Request message with id 122303 whose body is a single autoRestart byte, written and read on its
 * own.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 傀儡设置请求
 */
public class ReqPuppetSettingMessage : Message
{
    /// <summary>
    /// This value is stored as a byte rather than a bool, so it encodes any number from 0 to 255.
    /// </summary>
    private byte _autoRestart;


    public ReqPuppetSettingMessage()
    {
    }

    public byte autoRestart {
        set { _autoRestart = value; }
        get { return _autoRestart; }
    }

    protected override bool writing()
    {
        writeByte(autoRestart);
        return true;
    }

    public override int getId()
    {
        return 122303;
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
            autoRestart = readByte();
        return true;
    }
}

}
