/*
 * Holds an id and a level as two ints and serializes them as a nested bean, writing id before
 * level and reading them back in that same order.
 */
namespace MU.Data.Net
{
/**魂器数据 */
public class HorcruxRecord : Bean
{
    private int _id;
    private int _level;
    public HorcruxRecord()
    {
    }
    public int id
    {
        get {return _id;}
        set {_id = value;}
    }

    public int level
    {
        get {return _level;}
        set {_level = value;}
    }

    protected override bool writing()
    {
        writeInt(this.id);
        writeInt(this.level);
        return true;
    }
    protected override bool reading()
    {
        this.id = readInt();
        this.level = readInt();
        return true;
    }
}
}
