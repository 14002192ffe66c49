namespace MU.Data.Net
{
/// <summary>
/// One shortcut as the server keeps it (ShortCutInfosMessage, ShortCutAddMessage): its long id
/// (the one MoveShortCutMessage names), then the fields AddShortCutMessage sends in the same
/// order — type, source id, source model id, grid slot.
/// </summary>
public class ShortCutInfo : Bean {
    private long _shortcutId;
    private int _shortcutType;
    private long _shortcutSource;
    private int _shortcutSourceModel;
    private int _shortcutGrid;
    public ShortCutInfo()
    {
    }

    public long shortcutId
    {
        set { _shortcutId = value; }
        get { return _shortcutId; }
    }

    public int shortcutType
    {
        set { _shortcutType = value; }
        get { return _shortcutType; }
    }

    public long shortcutSource
    {
        set { _shortcutSource = value; }
        get { return _shortcutSource; }
    }

    public int shortcutSourceModel
    {
        set { _shortcutSourceModel = value; }
        get { return _shortcutSourceModel; }
    }

    public int shortcutGrid
    {
        set { _shortcutGrid = value; }
        get { return _shortcutGrid; }
    }

    protected override bool writing()
    {
        writeLong(shortcutId);
        writeInt(shortcutType);
        writeLong(shortcutSource);
        writeInt(shortcutSourceModel);
        writeInt(shortcutGrid);
        return true;
    }

    protected override bool reading()
    {
        shortcutId = readLong();
        shortcutType = readInt();
        shortcutSource = readLong();
        shortcutSourceModel = readInt();
        shortcutGrid = readInt();
        return true;
    }
}
}
