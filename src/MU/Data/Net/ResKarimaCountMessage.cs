/*
 * Returns one int count under the id from getId; writing and reading handle just that field, and
 * the class does not limit its value, so a negative number passes through as is.
 */
namespace MU.Data.Net
{
/**队列总人数 */
public class ResKarimaCountMessage : Message
{
    private int _count;
    public ResKarimaCountMessage()
    {
    }
    public int count
    {
        get {return _count;}
        set {_count = value;}
    }

    protected override bool writing()
    {
        writeInt(this.count);
        return true;
    }
    public override int getId()
    {
        return 761102;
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
        this.count = readInt();
        return true;
    }
}
}
