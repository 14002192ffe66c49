/*
 * Carries a fight id and a person id as longs, fight direction and fight type as ints, then the
 * fight target as a long. This int pair puts direction before type, the reverse of the attack
 * requests in this set, which send fightType first. writing and reading agree on this order, and a
 * change in one must be made in the other.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResFightFailedBroadcastMessage : Message {
    private long _fightId;
    private long _personId;
    private int _fightDirection;
    private int _fightType;
    private long _fightTarget;
    public ResFightFailedBroadcastMessage()
    {
    }

    public long fightId
    {
        set { _fightId = value; }
        get { return _fightId; }
    }

    public long personId
    {
        set { _personId = value; }
        get { return _personId; }
    }

    public int fightDirection
    {
        set { _fightDirection = value; }
        get { return _fightDirection; }
    }

    public int fightType
    {
        set { _fightType = value; }
        get { return _fightType; }
    }

    public long fightTarget
    {
        set { _fightTarget = value; }
        get { return _fightTarget; }
    }

    protected override bool writing()
    {
        writeLong(fightId);
        writeLong(personId);
        writeInt(fightDirection);
        writeInt(fightType);
        writeLong(fightTarget);
        return true;
    }

    public override int getId()
    {
    	return 102105;
    }
    
    public string getQueue()
    {
        return null;
    }
    
    public string getServer()
    {
        return null;
    }
    
    protected override bool reading()
    {
        fightId = readLong();
        personId = readLong();
        fightDirection = readInt();
        fightType = readInt();
        fightTarget = readLong();
        return true;
    }
}
}
