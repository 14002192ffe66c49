/*
 * Fieldless request; writing and reading do nothing and return true, leaving the getId value as
 * the whole content of the message.
 */
namespace MU.Data.Net
{
/**请求队列人数 */
public class ReqKarimaCountMessage : Message
{
    public ReqKarimaCountMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 761003;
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
