/*
 * Holds a diamond cost and a diamond type as a Bean, written and read as two ints in that order.
 * ResOfflineLurceMessage embeds a list of these through writeBean and readBean.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 离线挂机复活信息
 */
public class OfflineHookReviveInfo : Bean
{
    private int _consumeDiamond;
    private int _diamondType;


    public OfflineHookReviveInfo()
    {
    }

    public int consumeDiamond {
        set { _consumeDiamond = value; }
        get { return _consumeDiamond; }
    }

    public int diamondType {
        set { _diamondType = value; }
        get { return _diamondType; }
    }

    protected override bool writing()
    {
        writeInt(consumeDiamond);
        writeInt(diamondType);
        return true;
    }


    protected override bool reading()
    {
            consumeDiamond = readInt();
            diamondType = readInt();
        return true;
    }
}

}
