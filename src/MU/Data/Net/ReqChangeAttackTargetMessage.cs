/*
 * Encodes a request naming a new attack target: an int target type followed by a long target id,
 * read back in the same order. Here the target type is a full int, while the friend attack request
 * sends its target type as a single byte.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqChangeAttackTargetMessage : Message {
    private int _targetType;
    private long _targetId;
    public ReqChangeAttackTargetMessage()
    {
    }

    public int targetType
    {
        set { _targetType = value; }
        get { return _targetType; }
    }

    public long targetId
    {
        set { _targetId = value; }
        get { return _targetId; }
    }

    protected override bool writing()
    {
        writeInt(targetType);
        writeLong(targetId);
        return true;
    }

    public override int getId()
    {
    	return 102203;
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
        targetType = readInt();
        targetId = readLong();
        return true;
    }
}
}
