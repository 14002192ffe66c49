/*
 * Pairs a target id with a one-byte die value as one entry in the fight broadcast's target list;
 * the long id is written and read before the byte, and both methods must keep that order.
 */
namespace MU.Data.Net
{
public class FightBroadInfo : Bean {
    private long _targetId;
    private byte _die;
    public FightBroadInfo()
    {
    }

    public long targetId
    {
        set { _targetId = value; }
        get { return _targetId; }
    }

    public byte die
    {
        set { _die = value; }
        get { return _die; }
    }

    protected override bool writing()
    {
        writeLong(targetId);
        writeByte(die);
        return true;
    }
    
    protected override bool reading()
    {
        targetId = readLong();
        die = readByte();
        return true;
    }
}
}
