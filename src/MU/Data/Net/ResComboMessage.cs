/*
 * Carries a player id as a long and an int named value, in that order in both writing and reading.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResComboMessage : Message {
    private long _playerId;
    private int _value;
    public ResComboMessage()
    {
    }

    public long playerId
    {
        set { _playerId = value; }
        get { return _playerId; }
    }

    public int value
    {
        // Inside this setter, value is the implicit setter parameter rather than the property, so
        // the line stores the incoming int in _value.
        set { _value = value; }
        get { return _value; }
    }

    protected override bool writing()
    {
        writeLong(playerId);
        writeInt(value);
        return true;
    }

    public override int getId()
    {
    	return 512110;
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
        // Here value means the property, so the decoded int goes through the setter into _value.
        value = readInt();
        return true;
    }
}
}
