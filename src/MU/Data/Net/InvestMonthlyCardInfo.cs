/*
 * Serializes one monthly card day and its one-byte status as a nested bean, with day written and
 * read as an int before status as a byte.
 */
namespace MU.Data.Net
{
/**投资月卡领取信息 */
public class InvestMonthlyCardInfo : Bean
{
    private int _day;
    private byte _status;
    public InvestMonthlyCardInfo()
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
