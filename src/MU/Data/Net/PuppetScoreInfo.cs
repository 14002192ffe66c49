/*
 * Pairs an int id with a byte status as a Bean, written and read in that order.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 竞技积分信息
 */
public class PuppetScoreInfo : Bean
{
    private int _id;
    private byte _status;


    public PuppetScoreInfo()
    {
    }

    public int id {
        set { _id = value; }
        get { return _id; }
    }

    public byte status {
        set { _status = value; }
        get { return _status; }
    }

    protected override bool writing()
    {
        writeInt(id);
        // status travels as a single byte, so only values 0 to 255 fit.
        writeByte(status);
        return true;
    }


    protected override bool reading()
    {
            id = readInt();
            status = readByte();
        return true;
    }
}

}
