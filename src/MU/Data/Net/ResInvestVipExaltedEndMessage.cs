/*
 * Fieldless message; writing and reading return true without touching the stream, so its getId
 * value is its whole content.
 */
namespace MU.Data.Net
{
/**投资Vip尊享界面结束 */
public class ResInvestVipExaltedEndMessage : Message
{
    public ResInvestVipExaltedEndMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 739221;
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
