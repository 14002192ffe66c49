/*
 * Returns only a list of InvestMonthlyCardInfo: writing sends the count through writeShort
 * followed by each bean, and reading reads that count and loops over readBean to fill the list.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
/**返回投资月卡数据 */
public class ResInvestMonthlyCardMessage : Message
{
    private List<InvestMonthlyCardInfo> _investInfos = new List<InvestMonthlyCardInfo>();
    public ResInvestMonthlyCardMessage()
    {
    }
    public List<InvestMonthlyCardInfo> investInfos
    {
        get {return _investInfos;}
        set {_investInfos = value;}
    }

    protected override bool writing()
    {
        writeShort(this.investInfos.Count);
        for(int i4 = 0;i4 < this.investInfos.Count; i4 ++)
        {
        writeBean(this.investInfos[i4]);
        }
        return true;
    }
    public override int getId()
    {
        return 739214;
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
        // No header precedes the count, so the first value read is the list length; a count of 2
        // yields two day-and-status beans.
        int length4 = readShort();
        for(int i4 = 0;i4 < length4; i4 += 1)
        {
        this.investInfos.Add(this.readBean<InvestMonthlyCardInfo>());
        }
        return true;
    }
}
}
