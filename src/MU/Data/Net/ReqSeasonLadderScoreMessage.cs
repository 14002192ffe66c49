/*
 * Sends one int season under the id from getId and reads it back with readInt;
 * ResSeasonLadderScoreMessage carries a season and a score, both as ints, in that order.
 */
namespace MU.Data.Net
{
/**天梯赛每个赛季最高积分 */
public class ReqSeasonLadderScoreMessage : Message
{
    private int _season;
    public ReqSeasonLadderScoreMessage()
    {
    }
    public int season
    {
        get {return _season;}
        set {_season = value;}
    }

    protected override bool writing()
    {
        writeInt(this.season);
        return true;
    }
    public override int getId()
    {
        return 800012;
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
        return true;
    }
}
}
