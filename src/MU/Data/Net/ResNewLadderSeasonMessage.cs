/*
 * Message with id 810013 carrying a season number plus its start and end times as longs. writing()
 * and reading() both use the order int, long, long, so the two longs are told apart only by
 * position. Swapping them on one side would swap start and end.
 */
namespace MU.Data.Net {

public class ResNewLadderSeasonMessage : Message
{
    public ResNewLadderSeasonMessage() {
    }

    private int _season;
    public int season{
        get { return _season; }
        set { _season = value; }
    }

    private long _seasonStartTime;
    public long seasonStartTime{
        get { return _seasonStartTime; }
        set { _seasonStartTime = value; }
    }

    private long _seasonEndTime;
    public long seasonEndTime{
        get { return _seasonEndTime; }
        set { _seasonEndTime = value; }
    }

    protected override bool writing()
    {
        writeInt(season);
        writeLong(seasonStartTime);
        writeLong(seasonEndTime);
        return true;
    }

    public override int getId() {
        return 810013;
    }

    public string getQueue() {
        return null;
    }

    public string getServer() {
        return null;
    }
    protected override bool reading()
    {
        season = readInt();
        seasonStartTime = readLong();
        seasonEndTime = readLong();
        return true;
    }
}

}
