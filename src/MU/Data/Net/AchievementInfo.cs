/*
 * Serializes one achievement record as a Bean. writing() and reading() handle the same six fields
 * in the same order, so a value written on one side reads back into the same property on the
 * other.
 */
namespace MU.Data.Net {

public class AchievementInfo : Bean
{
    public AchievementInfo() {
    }

    private int _achievenmentId;
    public int achievenmentId{
        get { return _achievenmentId; }
        set { _achievenmentId = value; }
    }

    private int _num;
    public int num{
        get { return _num; }
        set { _num = value; }
    }

    /// <summary>
    /// Held and sent as a single byte, so it ranges from 0 to 255. This class gives no meaning to
    /// particular values.
    /// </summary>
    private byte _complete;
    public byte complete{
        get { return _complete; }
        set { _complete = value; }
    }

    private long _time;
    public long time{
        get { return _time; }
        set { _time = value; }
    }

    private byte _reward;
    public byte reward{
        get { return _reward; }
        set { _reward = value; }
    }

    private string _content;
    public string content{
        get { return _content; }
        set { _content = value; }
    }

    /// <summary>
    /// The field order must stay identical to reading(), or the byte and long fields that follow
    /// would be misread.
    /// </summary>
    protected override bool writing()
    {
        writeInt(achievenmentId);
        writeInt(num);
        writeByte(complete);
        writeLong(time);
        writeByte(reward);
        writeString(content);
        return true;
    }
    protected override bool reading()
    {
        achievenmentId = readInt();
        num = readInt();
        complete = readByte();
        time = readLong();
        reward = readByte();
        content = readString();
        return true;
    }
}

}
