/*
 * Sends one int, qid, under the id from getId; it has the name and type of LadderTask.qid, so a
 * qid from a LadderTask can be set here directly.
 */
namespace MU.Data.Net
{
/**请求领取任务奖励(id) */
public class ReqLadderTaskRewardMessage : Message
{
    private int _qid;
    public ReqLadderTaskRewardMessage()
    {
    }
    public int qid
    {
        get {return _qid;}
        set {_qid = value;}
    }

    protected override bool writing()
    {
        writeInt(this.qid);
        return true;
    }
    public override int getId()
    {
        return 800002;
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
        this.qid = readInt();
        return true;
    }
}
}
