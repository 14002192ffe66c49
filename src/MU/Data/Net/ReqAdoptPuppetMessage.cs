/*
 * Request message with id 122302 that carries one player id as a long. The other puppet requests
 * use ids 122301 to 122307. getQueue and getServer return null for this message.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 申请挑战未托管玩家
 */
public class ReqAdoptPuppetMessage : Message
{
    private long _playerId;


    public ReqAdoptPuppetMessage()
    {
    }

    public long playerId {
        set { _playerId = value; }
        get { return _playerId; }
    }

    protected override bool writing()
    {
        writeLong(playerId);
        return true;
    }

    public override int getId()
    {
        return 122302;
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
        return true;
    }
}

}
