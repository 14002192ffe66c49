/*
 * Holds one row of a ladder ranking and serializes it as a nested bean read by
 * ResLadderRankMessage. Ints and strings are interleaved on the wire, so writing and reading must
 * keep the exact order rank, name, job, level, platform, victory, ladderPoint.
 */
namespace MU.Data.Net
{
/**排名信息 */
public class LadderRankInfo : Bean
{
    private int _rank;
    private string _name;
    private int _job;
    private int _level;
    private string _platform;
    /// <summary>
    /// Kept as a string rather than a number, so it is sent and read with the string calls, not as
    /// an int.
    /// </summary>
    private string _victory;
    private int _ladderPoint;
    public LadderRankInfo()
    {
    }
    public int rank
    {
        get {return _rank;}
        set {_rank = value;}
    }

    public string name
    {
        get {return _name;}
        set {_name = value;}
    }

    public int job
    {
        get {return _job;}
        set {_job = value;}
    }

    public int level
    {
        get {return _level;}
        set {_level = value;}
    }

    public string platform
    {
        get {return _platform;}
        set {_platform = value;}
    }

    public string victory
    {
        get {return _victory;}
        set {_victory = value;}
    }

    public int ladderPoint
    {
        get {return _ladderPoint;}
        set {_ladderPoint = value;}
    }

    protected override bool writing()
    {
        writeInt(this.rank);
        writeString(this.name);
        writeInt(this.job);
        writeInt(this.level);
        writeString(this.platform);
        writeString(this.victory);
        writeInt(this.ladderPoint);
        return true;
    }
    /// <summary>
    /// Any field moved here must move in writing too, or every later value is read from the wrong
    /// position.
    /// </summary>
    protected override bool reading()
    {
        this.rank = readInt();
        this.name = readString();
        this.job = readInt();
        this.level = readInt();
        this.platform = readString();
        this.victory = readString();
        this.ladderPoint = readInt();
        return true;
    }
}
}
