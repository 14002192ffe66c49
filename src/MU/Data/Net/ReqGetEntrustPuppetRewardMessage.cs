/*
 * Request message with id 122306 that sends a reward index as an int and then an isSenior flag as
 * a byte. Reading takes the two values back in that same order, and getQueue and getServer return
 * null.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 领取托管通知
 */
public class ReqGetEntrustPuppetRewardMessage : Message
{
    private int _rewardIndex;
    private byte _isSenior;


    public ReqGetEntrustPuppetRewardMessage()
    {
    }

    public int rewardIndex {
        set { _rewardIndex = value; }
        get { return _rewardIndex; }
    }

    public byte isSenior {
        set { _isSenior = value; }
        get { return _isSenior; }
    }

    protected override bool writing()
    {
        writeInt(rewardIndex);
        // isSenior is a byte rather than a bool, so it is encoded on the wire as a number from 0
        // to 255.
        writeByte(isSenior);
        return true;
    }

    public override int getId()
    {
        return 122306;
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
            rewardIndex = readInt();
            isSenior = readByte();
        return true;
    }
}

}
