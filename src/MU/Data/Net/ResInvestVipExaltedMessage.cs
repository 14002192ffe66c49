/*
 * Returns the state of one investment plan: a byte investType, three ints period, investLevel and
 * remainDays, then a short count and that many InvestVipExaltedInfo beans. Reading must follow
 * exactly this order, since the byte-sized first field and the int header fields differ in width.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
/**返回投资Vip尊享数据 */
public class ResInvestVipExaltedMessage : Message
{
    private byte _investType;
    private int _period;
    private int _investLevel;
    private int _remainDays;
    private List<InvestVipExaltedInfo> _investInfos = new List<InvestVipExaltedInfo>();
    public ResInvestVipExaltedMessage()
    {
    }
    public byte investType
    {
        get {return _investType;}
        set {_investType = value;}
    }

    public int period
    {
        get {return _period;}
        set {_period = value;}
    }

    public int investLevel
    {
        get {return _investLevel;}
        set {_investLevel = value;}
    }

    public int remainDays
    {
        get {return _remainDays;}
        set {_remainDays = value;}
    }

    public List<InvestVipExaltedInfo> investInfos
    {
        get {return _investInfos;}
        set {_investInfos = value;}
    }

    protected override bool writing()
    {
        // A byte, matching ReqInvestVipExaltedMessage.investType; writing it as an int would shift
        // every later field.
        writeByte(this.investType);
        writeInt(this.period);
        writeInt(this.investLevel);
        writeInt(this.remainDays);
        writeShort(this.investInfos.Count);
        for(int i4 = 0;i4 < this.investInfos.Count; i4 ++)
        {
        writeBean(this.investInfos[i4]);
        }
        return true;
    }
    public override int getId()
    {
        return 739220;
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
        this.investType = readByte();
        this.period = readInt();
        this.investLevel = readInt();
        this.remainDays = readInt();
        // For example, a count of 2 reads two beans, each a day int and a status byte, and both
        // are appended to investInfos.
        int length12 = readShort();
        for(int i12 = 0;i12 < length12; i12 += 1)
        {
        this.investInfos.Add(this.readBean<InvestVipExaltedInfo>());
        }
        return true;
    }
}
}
