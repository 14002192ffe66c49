/*
 * Returns a single int named rage under the id from getId, written with writeInt and read back
 * with readInt; no other field is sent.
 */
namespace MU.Data.Net
{
/**队列排名 */
public class ResKarimaRageMessage : Message
{
    private int _rage;
    public ResKarimaRageMessage()
    {
    }
    public int rage
    {
        get {return _rage;}
        set {_rage = value;}
    }

    protected override bool writing()
    {
        writeInt(this.rage);
        return true;
    }
    public override int getId()
    {
        return 761101;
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
        this.rage = readInt();
        return true;
    }
}
}
