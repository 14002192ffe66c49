/*
 * Encodes an attack request that names no target: action id and continuation bytes, then skill id,
 * direction, x and y as ints. It shares the two-byte head and the trailing coordinate pair with
 * the monster attack request. Where that message has a fight type, this one has a skill id, and it
 * has no target id between direction and the coordinates.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqAttackNullMessage : Message {
    private byte _actionId;
    private byte _continuation;
    private int _skillId;
    private int _direction;
    private int _x;
    private int _y;
    public ReqAttackNullMessage()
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

    public int skillId
    {
        set { _skillId = value; }
        get { return _skillId; }
    }

    public int direction
    {
        set { _direction = value; }
        get { return _direction; }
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
        writeByte(actionId);
        writeByte(continuation);
        writeInt(skillId);
        writeInt(direction);
        writeInt(x);
        writeInt(y);
        return true;
    }

    /// <summary>
    /// The reply class in this set that carries the same action id, continuation, skill id and
    /// direction is ResAttackNullMessage, which returns its own id.
    /// </summary>
    public override int getId()
    {
    	return 630001;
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
        skillId = readInt();
        direction = readInt();
        x = readInt();
        y = readInt();
        return true;
    }
}
}
