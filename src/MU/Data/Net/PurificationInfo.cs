/*
 * Pairs a target id with a one-byte isDie value, the same layout as the fight broadcast record;
 * the long id is written and read ahead of the byte.
 */
namespace MU.Data.Net
{
public class PurificationInfo : Bean {
    private long _targetId;
    private byte _isDie;
    public PurificationInfo()
    {
    }

    public long targetId
    {
        set { _targetId = value; }
        get { return _targetId; }
    }

    public byte isDie
    {
        set { _isDie = value; }
        get { return _isDie; }
    }

    protected override bool writing()
    {
        writeLong(targetId);
        writeByte(isDie);
        return true;
    }
    
    protected override bool reading()
    {
        targetId = readLong();
        isDie = readByte();
        return true;
    }
}
}
