/*
 * Carries one day and a one-byte status as a nested bean, with the same field layout as
 * InvestMonthlyCardInfo: day as an int, then status as a byte.
 */
namespace MU.Data.Net
{
/**投资Vip尊享领取信息 */
public class InvestVipExaltedInfo : Bean
{
    private int _day;
    private byte _status;
    public InvestVipExaltedInfo()
    {
    }
    public int day
    {
        get {return _day;}
        set {_day = value;}
    }

    public byte status
    {
        get {return _status;}
        set {_status = value;}
    }

    protected override bool writing()
    {
        writeInt(this.day);
        writeByte(this.status);
        return true;
    }
    protected override bool reading()
    {
        this.day = readInt();
        this.status = readByte();
        return true;
    }
}
}
