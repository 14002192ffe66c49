/*
 * Encodes an attack request with fight type and direction as ints, then two longs: the target id
 * and owherId. The body is laid out field for field like the summon-pet attack request, and the
 * two classes differ only in the number getId returns. Both trailing fields are longs, so their
 * order in writing and reading must stay matched.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqAttackPetMessage : Message {
    private int _fightType;
    private int _fightDirection;
    private long _fightTarget;
    private long _owherId;
    public ReqAttackPetMessage()
    {
    }

    public int fightType
    {
        set { _fightType = value; }
        get { return _fightType; }
    }

    public int fightDirection
    {
        set { _fightDirection = value; }
        get { return _fightDirection; }
    }

    public long fightTarget
    {
        set { _fightTarget = value; }
        get { return _fightTarget; }
    }

    public long owherId
    {
        set { _owherId = value; }
        get { return _owherId; }
    }

    protected override bool writing()
    {
        writeInt(fightType);
        writeInt(fightDirection);
        writeLong(fightTarget);
        writeLong(owherId);
        return true;
    }

    public override int getId()
    {
    	return 102204;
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
        fightType = readInt();
        fightDirection = readInt();
        fightTarget = readLong();
        owherId = readLong();
        return true;
    }
}
}
