/*
 * Empty payload: both serialization methods return true without writing or reading, so only the
 * value from getId is sent.
 */
namespace MU.Data.Net
{
/**请求投资月卡信息 */
public class ReqInvestMonthlyCardMessage : Message
{
    public ReqInvestMonthlyCardMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 739203;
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
