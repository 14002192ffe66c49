/*
 * Returns investNum and the list of InvestInfo tiers: writing sends investNum, then the list count
 * via writeShort, then each tier as a nested bean, and reading consumes the same sequence.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
/**投资面板返回 */
public class ResInvestMessage : Message
{
    private int _investNum;
    private List<InvestInfo> _investInfos = new List<InvestInfo>();
    public ResInvestMessage()
    {
    }
    public int investNum
    {
        get {return _investNum;}
        set {_investNum = value;}
    }

    public List<InvestInfo> investInfos
    {
        get {return _investInfos;}
        set {_investInfos = value;}
    }

    protected override bool writing()
    {
        writeInt(this.investNum);
        writeShort(this.investInfos.Count);
        for(int i4 = 0;i4 < this.investInfos.Count; i4 ++)
        {
        writeBean(this.investInfos[i4]);
        }
        return true;
    }
    public override int getId()
    {
        return 739212;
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
        this.investNum = readInt();
        int length8 = readShort();
        for(int i8 = 0;i8 < length8; i8 += 1)
        {
        // Entries are appended to investInfos, which starts empty on a new instance; reading twice
        // into one instance would keep the earlier entries.
        this.investInfos.Add(this.readBean<InvestInfo>());
        }
        return true;
    }
}
}
