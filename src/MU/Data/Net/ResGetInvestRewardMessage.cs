/*
 * Holds one InvestInfo written through writeBean and read through readBean<InvestInfo>, so its
 * content is that bean's level, reward and status in order, with no list count before it.
 */
namespace MU.Data.Net
{
/**领取投资返回状态 */
public class ResGetInvestRewardMessage : Message
{
    private InvestInfo _investInfo;
    public ResGetInvestRewardMessage()
    {
    }
    public InvestInfo investInfo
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
        return 739211;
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
        this.investInfo = this.readBean<InvestInfo>();
        return true;
    }
}
}
