/*
 * Carries no fields; writing and reading return true without touching the stream, leaving the
 * getId value as its only content.
 */
namespace MU.Data.Net
{
/**投资月度好礼结束 */
public class ResInvMonthGoodEndMessage : Message
{
    public ResInvMonthGoodEndMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 739218;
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
