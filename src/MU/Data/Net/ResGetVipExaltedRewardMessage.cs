/*
 * Wraps one InvestVipExaltedInfo as a nested bean, so the payload is that bean's day and status;
 * unlike ResInvestVipExaltedMessage it sends no list count or header fields.
 */
namespace MU.Data.Net
{
/**领取投资Vip尊享信息 */
public class ResGetVipExaltedRewardMessage : Message
{
    private InvestVipExaltedInfo _investInfo;
    public ResGetVipExaltedRewardMessage()
    {
    }
    public InvestVipExaltedInfo investInfo
    {
        get {return _investInfo;}
        set {_investInfo = value;}
    }

    protected override bool writing()
    {
        writeBean(this.investInfo);
        return true;
    }
    public override int getId()
    {
        return 739219;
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
        this.investInfo = this.readBean<InvestVipExaltedInfo>();
        return true;
    }
}
}
