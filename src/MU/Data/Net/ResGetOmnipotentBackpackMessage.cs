/*
 * Response message with id 700310 whose body is a count-prefixed list of long item ids. It uses
 * the same layout as ReqGetOmnipotentBackpackMessage; only the id differs.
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
 * 返回获取万能的背包
 */
public class ResGetOmnipotentBackpackMessage : Message
{
    private List<long> _itemIds = new List<long>();


    public ResGetOmnipotentBackpackMessage()
    {
    }

    public List<long> itemIds {
        set { _itemIds = value; }
        get { return _itemIds; }
    }

    protected override bool writing()
    {
        // Each id is written as a long after the count; the list [7, 8] becomes the count 2, then
        // 7, then 8.
        writeShort(itemIds.Count);
        for (int i = 0; i < itemIds.Count; i++) {
            writeLong(itemIds[i]);
        }
        return true;
    }

    public override int getId()
    {
        return 700310;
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
            // The count read here bounds the loop. Ids are appended to the existing list, so a
            // fresh instance ends up with exactly that many.
            for (int itemIdsLen = readShort(), i = 0; i < itemIdsLen; i++) {
                itemIds.Add(readLong());
            }
        return true;
    }
}

}
