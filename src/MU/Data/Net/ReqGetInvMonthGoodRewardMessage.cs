/*
 * Sends one int, the day to claim, under the fixed id from getId; it has the type of
 * InvMonthGoodInfo.day, and reading reads it back with readInt.
 */
namespace MU.Data.Net
{
/**领取投资月度好礼信息发奖 */
public class ReqGetInvMonthGoodRewardMessage : Message
{
    private int _day;
    public ReqGetInvMonthGoodRewardMessage()
    {
    }
    public int day
    {
        get {return _day;}
        set {_day = value;}
    }

    protected override bool writing()
    {
        writeInt(this.day);
        return true;
    }
    public override int getId()
    {
        return 739206;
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
        this.day = readInt();
        return true;
    }
}
}
