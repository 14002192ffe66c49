/*
 * Returns one bool, open, written with writeBool and read with readBool; it is the message's only
 * payload field, sent under the id from getId.
 */
namespace MU.Data.Net
{
/**天梯任务红点(true显示红点 false去除红点) */
public class ResLadderTaskRedMessage : Message
{
    private bool _open;
    public ResLadderTaskRedMessage()
    {
    }
    public bool open
    {
        get {return _open;}
        set {_open = value;}
    }

    protected override bool writing()
    {
        writeBool(this.open);
        return true;
    }
    public override int getId()
    {
        return 810014;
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
        this.open = readBool();
        return true;
    }
}
}
