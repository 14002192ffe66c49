/*
 * Carries one day entry with its status and reward text as a nested bean; writing and reading both
 * walk day, status, rewards in that order, so the two ints always precede the string on both
 * sides.
 */
namespace MU.Data.Net
{
/**投资月度好礼信息 */
public class InvMonthGoodInfo : Bean
{
    private int _day;
    private int _status;
    private string _rewards;
    public InvMonthGoodInfo()
    {
    }
    public int day
    {
        get {return _day;}
        set {_day = value;}
    }

    public int status
    {
        get {return _status;}
        set {_status = value;}
    }

    public string rewards
    {
        get {return _rewards;}
        set {_rewards = value;}
    }

    protected override bool writing()
    {
        writeInt(this.day);
        writeInt(this.status);
        writeString(this.rewards);
        return true;
    }
    protected override bool reading()
    {
        this.day = readInt();
        this.status = readInt();
        this.rewards = readString();
        return true;
    }
}
}
