/*
 * Carries two longs: a player id and then a target id. Both share a type, so the order that
 * writing and reading agree on is all that tells them apart. Swapping the lines in only one method
 * would swap the two ids without any decoding error.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResElementAttackMessage : Message {
    private long _playerId;
    private long _targetId;
    public ResElementAttackMessage()
    {
    }

    public long playerId
    {
        set { _playerId = value; }
        get { return _playerId; }
    }

    public long targetId
    {
        set { _targetId = value; }
        get { return _targetId; }
    }

    protected override bool writing()
    {
        writeLong(playerId);
        writeLong(targetId);
        return true;
    }

    public override int getId()
    {
    	return 102111;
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
        playerId = readLong();
        targetId = readLong();
        return true;
    }
}
}
