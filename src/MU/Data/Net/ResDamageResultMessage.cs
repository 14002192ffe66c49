/*
 * Carries a player id as a long, a one-byte type and an int blood value. writing and reading keep
 * this long, byte, int order. The byte sits between the two wider fields, so a reader that skipped
 * it or read it as a wider value would misplace blood.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResDamageResultMessage : Message {
    private long _playerId;
    private byte _type;
    private int _blood;
    public ResDamageResultMessage()
    {
    }

    public long playerId
    {
        set { _playerId = value; }
        get { return _playerId; }
    }

    public byte type
    {
        set { _type = value; }
        get { return _type; }
    }

    public int blood
    {
        set { _blood = value; }
        get { return _blood; }
    }

    protected override bool writing()
    {
        writeLong(playerId);
        writeByte(type);
        writeInt(blood);
        return true;
    }

    public override int getId()
    {
    	return 601101;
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
        type = readByte();
        blood = readInt();
        return true;
    }
}
}
