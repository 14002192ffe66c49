/*
 * Carries a player id as a long, followed by two bytes: reason, then type. writing and reading
 * must list the two bytes in the same order, since nothing on the wire marks which byte is which.
 * If they were swapped in only one method, reason and type would trade values.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResElementEntitylMessage : Message {
    private long _playerId;
    private byte _reason;
    private byte _type;
    public ResElementEntitylMessage()
    {
    }

    public long playerId
    {
        set { _playerId = value; }
        get { return _playerId; }
    }

    public byte reason
    {
        set { _reason = value; }
        get { return _reason; }
    }

    public byte type
    {
        set { _type = value; }
        get { return _type; }
    }

    protected override bool writing()
    {
        writeLong(playerId);
        writeByte(reason);
        writeByte(type);
        return true;
    }

    public override int getId()
    {
    	return 102110;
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
        reason = readByte();
        type = readByte();
        return true;
    }
}
}
