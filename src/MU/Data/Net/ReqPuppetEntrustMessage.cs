/*
 * Request message with id 122301 that carries one player id as a long. It has the same layout as
 * ReqAdoptPuppetMessage, which uses id 122302, so only the id separates the two.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 托管
 */
public class ReqPuppetEntrustMessage : Message
{
    private long _playerId;


    public ReqPuppetEntrustMessage()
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
        return 122301;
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
