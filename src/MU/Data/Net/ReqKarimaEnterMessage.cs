/*
 * Carries no data; its id from getId is the only thing distinguishing it from the quit and count
 * requests, which are equally empty.
 */
namespace MU.Data.Net
{
/**进入队列 */
public class ReqKarimaEnterMessage : Message
{
    public ReqKarimaEnterMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 761001;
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
