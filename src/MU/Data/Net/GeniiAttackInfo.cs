/*
 * Holds a long target id and an int damage value, laid out like the buff attack record: the id is
 * written and read first, then the damage.
 */
namespace MU.Data.Net
{
public class GeniiAttackInfo : Bean {
    private long _targetId;
    private int _damage;
    public GeniiAttackInfo()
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
