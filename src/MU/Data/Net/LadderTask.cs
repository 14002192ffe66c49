/*
 * Serializes one ladder task as five ints for the task list in ResLoadLadderTaskMessage; writing
 * and reading both use the order qid, type, progress, totality, status.
 */
namespace MU.Data.Net
{
/**天梯赛任务 */
public class LadderTask : Bean
{
    private int _qid;
    private int _type;
    private int _progress;
    private int _totality;
    private int _status;
    public LadderTask()
    {
    }
    /// <summary>
    /// ReqLadderTaskRewardMessage carries an int of this same name, so a task's qid can be set
    /// there directly.
    /// </summary>
    public int qid
    {
        get {return _qid;}
        set {_qid = value;}
    }

    public int type
    {
        get {return _type;}
        set {_type = value;}
    }

    /// <summary>
    /// progress and totality are separate ints; the code neither computes nor limits one against
    /// the other.
    /// </summary>
    public int progress
    {
        get {return _progress;}
        set {_progress = value;}
    }

    public int totality
    {
        get {return _totality;}
        set {_totality = value;}
    }

    public int status
    {
        get {return _status;}
        set {_status = value;}
    }

    protected override bool writing()
    {
        writeInt(this.qid);
        writeInt(this.type);
        writeInt(this.progress);
        writeInt(this.totality);
        writeInt(this.status);
        return true;
    }
    protected override bool reading()
    {
        this.qid = readInt();
        this.type = readInt();
        this.progress = readInt();
        this.totality = readInt();
        this.status = readInt();
        return true;
    }
}
}
