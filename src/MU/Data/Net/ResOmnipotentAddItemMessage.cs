/*
 * Response message with id 700312 whose body is one nested ItemInfo bean, passed through writeBean
 * and readBean.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 万能背包起增加的一个道具
 */
public class ResOmnipotentAddItemMessage : Message
{
    /// <summary>
    /// This field has no initializer, so it stays null until it is set or filled by reading().
    /// </summary>
    private ItemInfo _itemInfo;


    public ResOmnipotentAddItemMessage()
    {
    }

    public ItemInfo itemInfo {
        set { _itemInfo = value; }
        get { return _itemInfo; }
    }

    protected override bool writing()
    {
        writeBean(itemInfo);
        return true;
    }

    public override int getId()
    {
        return 700312;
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
            itemInfo = this.readBean< ItemInfo>();
        return true;
    }
}

}
