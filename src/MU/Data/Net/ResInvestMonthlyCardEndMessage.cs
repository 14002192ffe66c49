/*
 * Empty message: writing and reading return true with no stream calls, so the id from getId is all
 * it conveys.
 */
namespace MU.Data.Net
{
/**投资月卡界面结束 */
public class ResInvestMonthlyCardEndMessage : Message
{
    public ResInvestMonthlyCardEndMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 739215;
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
        return true;
    }
}
}
