/*
 * Encodes an attack request aimed at a target by id: fight type and direction as ints, the target
 * id as a long, then a one-byte target type. writing and reading walk these four fields in the
 * same order. That order is the only thing tying a value on the wire to its property, because the
 * body carries no names or tags; a change in one method has to be mirrored in the other.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqAttackFriendMessage : Message {
    private int _fightType;
    private int _fightDirection;
    private long _fightTarget;
    private byte _TargetType;
    public ReqAttackFriendMessage()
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

    public byte TargetType
    {
        set { _TargetType = value; }
        get { return _TargetType; }
    }

    protected override bool writing()
    {
        writeInt(fightType);
        writeInt(fightDirection);
        writeLong(fightTarget);
        writeByte(TargetType);
        return true;
    }

    public override int getId()
    {
    	return 502201;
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
        TargetType = readByte();
        return true;
    }
}
}
