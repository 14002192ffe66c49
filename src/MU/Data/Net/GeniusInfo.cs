/*
 * Carries three ints as a nested record: model id, level and max level, written and read in that
 * fixed order. All three share a type, so swapping two lines in only one of the methods would swap
 * the values the other side receives, and no error would be raised.
 */
namespace MU.Data.Net
{
public class GeniusInfo : Bean {
    private int _modelId;
    private int _level;
    private int _maxLevel;
    public GeniusInfo()
    {
    }

    public int modelId
    {
        set { _modelId = value; }
        get { return _modelId; }
    }

    public int level
    {
        set { _level = value; }
        get { return _level; }
    }

    public int maxLevel
    {
        set { _maxLevel = value; }
        get { return _maxLevel; }
    }

    protected override bool writing()
    {
        writeInt(modelId);
        writeInt(level);
        writeInt(maxLevel);
        return true;
    }
    
    protected override bool reading()
    {
        modelId = readInt();
        level = readInt();
        maxLevel = readInt();
        return true;
    }
}
}
