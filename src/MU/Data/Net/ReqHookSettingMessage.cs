/*
 * Request message with id 701001 whose body is one byte, defined. Apart from the id, it is laid
 * out the same way as ReqHookPosSettingMessage.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 挂机设置
 */
public class ReqHookSettingMessage : Message
{
    private byte _defined;


    public ReqHookSettingMessage()
    {
    }

    public byte defined {
        set { _defined = value; }
        get { return _defined; }
    }

    protected override bool writing()
    {
        writeByte(defined);
        return true;
    }

    /// <summary>
    /// This id is the only thing that separates this message from ReqHookPosSettingMessage on the
    /// wire.
    /// </summary>
    public override int getId()
    {
        return 701001;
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
            defined = readByte();
        return true;
    }
}

}
