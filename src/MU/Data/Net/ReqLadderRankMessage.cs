/*
 * Sends three ints that select a page of a season's ranking, in the order season, index, count;
 * reading restores them in that same order.
 */
namespace MU.Data.Net
{
/**请求天梯排行(开区天第几赛季 开始排名 数量) */
public class ReqLadderRankMessage : Message
{
    private int _season;
    private int _index;
    private int _count;
    public ReqLadderRankMessage()
    {
    }
    public int season
    {
        get {return _season;}
        set {_season = value;}
    }

    public int index
    {
        get {return _index;}
        set {_index = value;}
    }

    public int count
    {
        get {return _count;}
        set {_count = value;}
    }

    protected override bool writing()
    {
        writeInt(this.season);
        // For example, index 1 with count 10 writes season, then 1, then 10; the class does not
        // check that count is positive or that index is in range.
        writeInt(this.index);
        writeInt(this.count);
        return true;
    }
    public override int getId()
    {
        return 800003;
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
        this.index = readInt();
        this.count = readInt();
        return true;
    }
}
}
