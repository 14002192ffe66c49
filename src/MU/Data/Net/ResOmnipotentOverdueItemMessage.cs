/*
 * Response message with id 700313 that carries a single item id as a long, written and read on its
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
 * 万能背包里面道具过期删除发回的消息
 */
public class ResOmnipotentOverdueItemMessage : Message
{
    /// <summary>
    /// The id is a long on the wire, the same width as the ids listed in
    /// ResGetOmnipotentBackpackMessage.
    /// </summary>
    private long _itemId;


    public ResOmnipotentOverdueItemMessage()
    {
    }

    public long itemId {
        set { _itemId = value; }
        get { return _itemId; }
    }

    protected override bool writing()
    {
        writeLong(itemId);
        return true;
    }

    public override int getId()
    {
        return 700313;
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
            itemId = readLong();
        return true;
    }
}

}
