/*
 * Sends one int id under the id from getId and reads it back with readInt;
 * ResLadderPointRewardMessage returns the received awards as a list of ints.
 */
namespace MU.Data.Net
{
/**领取积分奖励 */
public class ReqLadderPointRewardMessage : Message
{
    private int _id;
    public ReqLadderPointRewardMessage()
    {
    }
    public int id
    {
        get {return _id;}
        set {_id = value;}
    }

    protected override bool writing()
    {
        writeInt(this.id);
        return true;
    }
    public override int getId()
    {
        return 800011;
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
        this.id = readInt();
        return true;
    }
}
}
