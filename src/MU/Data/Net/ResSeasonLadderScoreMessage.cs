/*
 * Returns two ints, season then score, under the id from getId; writing and reading use that
 * order, and season has the same int type as the one ReqSeasonLadderScoreMessage sends.
 */
namespace MU.Data.Net
{
/**玩家此赛季最高积分 */
public class ResSeasonLadderScoreMessage : Message
{
    private int _season;
    private int _score;
    public ResSeasonLadderScoreMessage()
    {
    }
    public int season
    {
        get {return _season;}
        set {_season = value;}
    }

    public int score
    {
        get {return _score;}
        set {_score = value;}
    }

    protected override bool writing()
    {
        writeInt(this.season);
        // score follows season on the wire; swapping these lines without swapping the reads would
        // exchange the values.
        writeInt(this.score);
        return true;
    }
    public override int getId()
    {
        return 810012;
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
        this.score = readInt();
        return true;
    }
}
}
