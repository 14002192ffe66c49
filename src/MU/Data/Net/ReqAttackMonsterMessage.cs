/*
 * Encodes an attack request with two leading bytes (action id and continuation), fight type and
 * direction as ints, a long target id, and an x, y pair. writing lays the seven fields out in
 * declaration order and reading consumes them in exactly that order. A field added or moved in one
 * method has to be mirrored in the other, or every later value shifts.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqAttackMonsterMessage : Message {
    private byte _actionId;
    private byte _continuation;
    private int _fightType;
    private int _fightDirection;
    private long _fightTarget;
    private int _x;
    private int _y;
    public ReqAttackMonsterMessage()
    {
    }

    public byte actionId
    {
        set { _actionId = value; }
        get { return _actionId; }
    }

    public byte continuation
    {
        set { _continuation = value; }
        get { return _continuation; }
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

    public int x
    {
        set { _x = value; }
        get { return _x; }
    }

    public int y
    {
        set { _y = value; }
        get { return _y; }
    }

    protected override bool writing()
    {
        // The two byte fields come ahead of every int and long; a reader expecting a wider value
        // here would misread the whole rest of the body.
        writeByte(actionId);
        writeByte(continuation);
        writeInt(fightType);
        writeInt(fightDirection);
        writeLong(fightTarget);
        writeInt(x);
        writeInt(y);
        return true;
    }

    public override int getId()
    {
    	return 102201;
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
        continuation = readByte();
        fightType = readInt();
        fightDirection = readInt();
        fightTarget = readLong();
        x = readInt();
        y = readInt();
        return true;
    }
}
}
