/*
 * Returns three ints, season, rank and ladderPoint, under the id from getId; writing and reading
 * keep that order. ReqLadderRankHeadMessage has no payload, and ReqLadderRankMessage sends a
 * season of the same int type.
 */
namespace MU.Data.Net
{
/**天梯排行头部信息 */
public class ResLadderRankHeadMessage : Message
{
    private int _season;
    /// <summary>
    /// rank is an int like LadderRankInfo.rank, and ladderPoint matches LadderRankInfo.ladderPoint
    /// in name and type.
    /// </summary>
    private int _rank;
    private int _ladderPoint;
    public ResLadderRankHeadMessage()
    {
    }
    public int season
    {
        get {return _season;}
        set {_season = value;}
    }

    public int rank
    {
        get {return _rank;}
        set {_rank = value;}
    }

    public int ladderPoint
    {
        get {return _ladderPoint;}
        set {_ladderPoint = value;}
    }

    protected override bool writing()
    {
        writeInt(this.season);
        writeInt(this.rank);
        writeInt(this.ladderPoint);
        return true;
    }
    public override int getId()
    {
        return 810004;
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
        this.season = readInt();
        this.rank = readInt();
        this.ladderPoint = readInt();
        return true;
    }
}
}
