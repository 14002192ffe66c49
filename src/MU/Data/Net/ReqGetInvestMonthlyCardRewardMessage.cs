/*
 * Sends a single int day under the id from getId; its payload has the same form as
 * ReqGetInvMonthGoodRewardMessage, one int, so the value returned by getId is what differs.
 */
namespace MU.Data.Net
{
/**领取投资月卡信息发奖 */
public class ReqGetInvestMonthlyCardRewardMessage : Message
{
    private int _day;
    public ReqGetInvestMonthlyCardRewardMessage()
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
        return 739204;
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
