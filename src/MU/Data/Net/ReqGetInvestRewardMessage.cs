/*
 * Sends the level of the tier to claim as one int; it has the type of InvestInfo.level, and
 * ResGetInvestRewardMessage carries an InvestInfo bean.
 */
namespace MU.Data.Net
{
/**领取投资奖励 */
public class ReqGetInvestRewardMessage : Message
{
    private int _level;
    public ReqGetInvestRewardMessage()
    {
    }
    public int level
    {
        get {return _level;}
        set {_level = value;}
    }

    protected override bool writing()
    {
        writeInt(this.level);
        return true;
    }
    public override int getId()
    {
        return 739202;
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
        this.level = readInt();
        return true;
    }
}
}
