/*
 * The payload is a single int named investId, sent under the id from getId; InvestVipExaltedInfo,
 * which ResGetVipExaltedRewardMessage carries, holds a day and a status.
 */
namespace MU.Data.Net
{
/**领取投资Vip尊享信息发奖 */
public class ReqGetVipExaltedRewardMessage : Message
{
    private int _investId;
    public ReqGetVipExaltedRewardMessage()
    {
    }
    public int investId
    {
        get {return _investId;}
        set {_investId = value;}
    }

    protected override bool writing()
    {
        writeInt(this.investId);
        return true;
    }
    public override int getId()
    {
        return 739208;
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
        this.investId = readInt();
        return true;
    }
}
}
