/*
 * Request message with id 701003 that carries a single byte, defined, written and read on its own.
 * It has the same layout as ReqHookSettingMessage, and only the id tells the two apart.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 位置挂机设置
 */
public class ReqHookPosSettingMessage : Message
{
    private byte _defined;


    public ReqHookPosSettingMessage()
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
    /// 701003 sits among the hook requests numbered 701001 to 701004.
    /// </summary>
    public override int getId()
    {
        return 701003;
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
