/*
 * Wraps exactly one InvMonthGoodInfo: writing hands it to writeBean and reading takes the instance
 * from readBean<InvMonthGoodInfo>, so the nested bean's own field order defines the whole payload.
 */
namespace MU.Data.Net
{
/**领取月度好礼信息 */
public class ResGetInvMonthGoodRewardMessage : Message
{
    private InvMonthGoodInfo _investInfo;
    public ResGetInvMonthGoodRewardMessage()
    {
    }
    public InvMonthGoodInfo investInfo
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
        return 739216;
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
        this.investInfo = this.readBean<InvMonthGoodInfo>();
        return true;
    }
}
}
