/*
 * Request message with id 720420 whose body is a count-prefixed list of long item ids. Both
 * writing() and reading() use the same count-then-items layout.
 */
namespace MU.Data.Net
{
using System;
using System.Collections.Generic;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 获取万能的背包
 */
public class ReqGetOmnipotentBackpackMessage : Message
{
    /// <summary>
    /// Starts empty, so a request with no ids still encodes cleanly as a zero count.
    /// </summary>
    private List<long> _itemIds = new List<long>();


    public ReqGetOmnipotentBackpackMessage()
    {
    }

    public List<long> itemIds {
        set { _itemIds = value; }
        get { return _itemIds; }
    }

    protected override bool writing()
    {
        // Three ids produce the count 3 followed by three longs. An empty list produces only the
        // count.
        writeShort(itemIds.Count);
        for (int i = 0; i < itemIds.Count; i++) {
            writeLong(itemIds[i]);
        }
        return true;
    }

    public override int getId()
    {
        return 720420;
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
            // Decoded ids are appended to the existing list, and a count of zero or less adds
            // none.
            for (int itemIdsLen = readShort(), i = 0; i < itemIdsLen; i++) {
                itemIds.Add(readLong());
            }
        return true;
    }
}

}
