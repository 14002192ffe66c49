/*
 * Serializes three integers as a Bean: type, unreward and percent, in the same order for writing()
 * and reading().
 */
namespace MU.Data.Net {

public class AchievementTypeInfo : Bean
{
    public AchievementTypeInfo() {
    }

    private int _type;
    public int type{
        get { return _type; }
        set { _type = value; }
    }

    private int _unreward;
    public int unreward{
        get { return _unreward; }
        set { _unreward = value; }
    }

    /// <summary>
    /// Passed through as a plain int, and no range is enforced here.
    /// </summary>
    private int _percent;
    public int percent{
        get { return _percent; }
        set { _percent = value; }
    }

    protected override bool writing()
    {
        writeInt(type);
        writeInt(unreward);
        writeInt(percent);
        return true;
    }
    protected override bool reading()
    {
        type = readInt();
        unreward = readInt();
        percent = readInt();
        return true;
    }
}

}
