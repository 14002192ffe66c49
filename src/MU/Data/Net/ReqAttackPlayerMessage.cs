/*
 * Encodes an attack request with a leading action-id byte, then fight type and direction as ints
 * and the target id as a long. The friend attack request ends with a byte; this one starts with
 * one. Because of that, the two bodies cannot be swapped for each other, even though both hold a
 * type, a direction and a target.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqAttackPlayerMessage : Message {
    private byte _actionId;
    private int _fightType;
    private int _fightDirection;
    private long _fightTarget;
    public ReqAttackPlayerMessage()
    {
    }

    public byte actionId
    {
        set { _actionId = value; }
        get { return _actionId; }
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

    protected override bool writing()
    {
        writeByte(actionId);
        writeInt(fightType);
        writeInt(fightDirection);
        writeLong(fightTarget);
        return true;
    }

    public override int getId()
    {
    	return 102202;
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
        actionId = readByte();
        fightType = readInt();
        fightDirection = readInt();
        fightTarget = readLong();
        return true;
    }
}
}
