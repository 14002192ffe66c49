/*
 * Sends one string, gidPlatform, under the id from getId; the class neither builds nor checks that
 * string, writing it as set and reading it with readString.
 */
namespace MU.Data.Net
{
/**天梯申请入队 */
public class ReqLadderApplyMessage : Message
{
    private string _gidPlatform;
    public ReqLadderApplyMessage()
    {
    }
    public string gidPlatform
    {
        get {return _gidPlatform;}
        set {_gidPlatform = value;}
    }

    protected override bool writing()
    {
        writeString(this.gidPlatform);
        return true;
    }
    public override int getId()
    {
        return 800005;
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
        this.gidPlatform = readString();
        return true;
    }
}
}
