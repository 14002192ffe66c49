/*
 * Message with id 810009 carrying fifteen values: ten ints, two longs, one string and two bools.
 * writing() and reading() walk them in the same fixed order, so both sides must agree on that
 * order exactly. The string and the bools sit between ints, so shifting any one call would misread
 * every value after it.
 */
namespace MU.Data.Net {

public class ResLoadPanelMessage : Message
{
    public ResLoadPanelMessage() {
    }

    private int _season;
    public int season{
        get { return _season; }
        set { _season = value; }
    }

    private int _rate;
    public int rate{
        get { return _rate; }
        set { _rate = value; }
    }

    private int _fightCount;
    public int fightCount{
        get { return _fightCount; }
        set { _fightCount = value; }
    }

    private int _winCCount;
    public int winCCount{
        get { return _winCCount; }
        set { _winCCount = value; }
    }

    private int _score;
    public int score{
        get { return _score; }
        set { _score = value; }
    }

    private int _point;
    public int point{
        get { return _point; }
        set { _point = value; }
    }

    private int _useCount;
    public int useCount{
        get { return _useCount; }
        set { _useCount = value; }
    }

    private int _buyUseCount;
    public int buyUseCount{
        get { return _buyUseCount; }
        set { _buyUseCount = value; }
    }

    /// <summary>
    /// Season start and end are longs. This class does not check that the end comes after the
    /// start, nor does it state their time unit.
    /// </summary>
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

    /// <summary>
    /// Kept as the raw string read from the message, and nothing here parses it.
    /// </summary>
    private string _cron;
    public string cron{
        get { return _cron; }
        set { _cron = value; }
    }

    private int _rank;
    public int rank{
        get { return _rank; }
        set { _rank = value; }
    }

    /// <summary>
    /// status and openActivity are the only bool fields, and they are sent with writeBool rather
    /// than as ints.
    /// </summary>
    private bool _status;
    public bool status{
        get { return _status; }
        set { _status = value; }
    }

    private int _curSeasonJoinCount;
    public int curSeasonJoinCount{
        get { return _curSeasonJoinCount; }
        set { _curSeasonJoinCount = value; }
    }

    private bool _openActivity;
    public bool openActivity{
        get { return _openActivity; }
        set { _openActivity = value; }
    }

    /// <summary>
    /// Each write must mirror the read at the same position in reading(). Adding a field means
    /// inserting it at the same spot in both methods.
    /// </summary>
    protected override bool writing()
    {
        writeInt(season);
        writeInt(rate);
        writeInt(fightCount);
        writeInt(winCCount);
        writeInt(score);
        writeInt(point);
        writeInt(useCount);
        writeInt(buyUseCount);
        writeLong(seasonStartTime);
        writeLong(seasonEndTime);
        writeString(cron);
        writeInt(rank);
        writeBool(status);
        writeInt(curSeasonJoinCount);
        writeBool(openActivity);
        return true;
    }

    public override int getId() {
        return 810009;
    }

    /// <summary>
    /// getQueue and getServer return null and are declared without override.
    /// </summary>
    public string getQueue() {
        return null;
    }

    public string getServer() {
        return null;
    }
    protected override bool reading()
    {
        season = readInt();
        rate = readInt();
        fightCount = readInt();
        winCCount = readInt();
        score = readInt();
        point = readInt();
        useCount = readInt();
        buyUseCount = readInt();
        seasonStartTime = readLong();
        seasonEndTime = readLong();
        cron = readString();
        rank = readInt();
        status = readBool();
        curSeasonJoinCount = readInt();
        openActivity = readBool();
        return true;
    }
}

}
