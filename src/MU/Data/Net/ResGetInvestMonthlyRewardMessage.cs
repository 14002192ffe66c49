/*
 * Carries a single InvestMonthlyCardInfo as a nested bean; reading replaces investInfo with the
 * instance readBean returns, and the payload is that bean's day int followed by its status byte.
 */
namespace MU.Data.Net
{
/**领取投资月卡信息 */
public class ResGetInvestMonthlyRewardMessage : Message
{
    private InvestMonthlyCardInfo _investInfo;
    public ResGetInvestMonthlyRewardMessage()
    {
    }
    public InvestMonthlyCardInfo investInfo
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
        return 739213;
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
        this.investInfo = this.readBean<InvestMonthlyCardInfo>();
        return true;
    }
}
}
