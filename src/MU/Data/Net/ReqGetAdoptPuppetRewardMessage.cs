/*
 * Request message with id 122307 whose whole body is one int id, written and read with nothing
 * else around it. getQueue and getServer return null.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 领取自己非托管玩家竞技奖励请求
 */
public class ReqGetAdoptPuppetRewardMessage : Message
{
    private int _id;


    public ReqGetAdoptPuppetRewardMessage()
    {
    }

    public int id {
        set { _id = value; }
        get { return _id; }
    }

    protected override bool writing()
    {
        writeInt(id);
        return true;
    }

    public override int getId()
    {
        return 122307;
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
            id = readInt();
        return true;
    }
}

}
