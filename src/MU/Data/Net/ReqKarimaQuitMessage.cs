/*
 * Empty message whose serialization methods always return true without touching the stream; getId
 * alone identifies it among the three empty requests of this kind.
 */
namespace MU.Data.Net
{
/**退出队列 */
public class ReqKarimaQuitMessage : Message
{
    public ReqKarimaQuitMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 761002;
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
