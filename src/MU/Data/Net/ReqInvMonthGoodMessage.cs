/*
 * Has no fields: writing and reading touch nothing and return true, so the message consists only
 * of its id from getId.
 */
namespace MU.Data.Net
{
/**请求投资月度好礼信息 */
public class ReqInvMonthGoodMessage : Message
{
    public ReqInvMonthGoodMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 739205;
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
