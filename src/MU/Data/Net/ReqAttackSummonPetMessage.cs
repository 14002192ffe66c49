/*
 * Encodes an attack request with fight type and direction as ints, followed by two longs: the
 * target id and owherId. writing and reading keep that order. Since both trailing fields are
 * longs, mixing up their order in one method would swap target and owner on the other side without
 * any decoding error.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqAttackSummonPetMessage : Message {
    private int _fightType;
    private int _fightDirection;
    private long _fightTarget;
    private long _owherId;
    public ReqAttackSummonPetMessage()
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

    /// <summary>
    /// This number is all that separates the encoded form from the pet attack request, whose body
    /// has the same layout.
    /// </summary>
    public override int getId()
    {
    	return 102205;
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
