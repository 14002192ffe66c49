/*
 * Carries a target id and an integer damage amount as a nested record inside the buff hit-point
 * message; writing and reading both handle the long id first and the int second.
 */
namespace MU.Data.Net
{
public class BuffAttackInfo : Bean {
    private long _targetId;
    private int _damage;
    public BuffAttackInfo()
    {
    }

    public long targetId
    {
        set { _targetId = value; }
        get { return _targetId; }
    }

    public int damage
    {
        set { _damage = value; }
        get { return _damage; }
    }

    protected override bool writing()
    {
        writeLong(targetId);
        writeInt(damage);
        return true;
    }
    
    protected override bool reading()
    {
        targetId = readLong();
        damage = readInt();
        return true;
    }
}
}
