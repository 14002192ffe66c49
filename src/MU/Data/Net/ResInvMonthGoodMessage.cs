/*
 * Returns an int flag plus a list of InvMonthGoodInfo entries. Writing sends hasBuy, then the list
 * count via writeShort, then each bean; reading mirrors that order and appends the entries to
 * investInfos.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
/**返回月投资信息 */
public class ResInvMonthGoodMessage : Message
{
    private int _hasBuy;
    private List<InvMonthGoodInfo> _investInfos = new List<InvMonthGoodInfo>();
    public ResInvMonthGoodMessage()
    {
    }
    public int hasBuy
    {
        get {return _hasBuy;}
        set {_hasBuy = value;}
    }

    public List<InvMonthGoodInfo> investInfos
    {
        get {return _investInfos;}
        set {_investInfos = value;}
    }

    protected override bool writing()
    {
        writeInt(this.hasBuy);
        writeShort(this.investInfos.Count);
        for(int i4 = 0;i4 < this.investInfos.Count; i4 ++)
        {
        writeBean(this.investInfos[i4]);
        }
        return true;
    }
    public override int getId()
    {
        return 739217;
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
        this.hasBuy = readInt();
        // The count comes from readShort; with 3 the loop reads three beans, and with 0 nothing is
        // added, so a new instance's list stays empty.
        int length8 = readShort();
        for(int i8 = 0;i8 < length8; i8 += 1)
        {
        this.investInfos.Add(this.readBean<InvMonthGoodInfo>());
        }
        return true;
    }
}
}
