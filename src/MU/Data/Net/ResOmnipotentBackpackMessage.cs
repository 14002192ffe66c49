/*
 * Response message with id 700311 whose body is a count-prefixed list of ItemInfo beans. Each item
 * is nested through writeBean and rebuilt with readBean in the same order.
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
 * 返回万能背包道具
 */
public class ResOmnipotentBackpackMessage : Message
{
    private List<ItemInfo> _itemInfos = new List<ItemInfo>();


    public ResOmnipotentBackpackMessage()
    {
    }

    public List<ItemInfo> itemInfos {
        set { _itemInfos = value; }
        get { return _itemInfos; }
    }

    protected override bool writing()
    {
        // Three items produce the count 3, followed by the three nested ItemInfo encodings one
        // after another.
        writeShort(itemInfos.Count);
        for (int i = 0; i < itemInfos.Count; i++) {
            writeBean(itemInfos[i]);
        }
        return true;
    }

    public override int getId()
    {
        return 700311;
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
            // Each ItemInfo is appended after those already in the list, and a count of zero or
            // less adds nothing.
            for (int itemInfosLen = readShort(), i = 0; i < itemInfosLen; i++) {
                itemInfos.Add(this.readBean< ItemInfo>());
            }
        return true;
    }
}

}
