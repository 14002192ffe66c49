/*
 * Sends a user id, a player id and a ticket as three longs under the id from getId, with reading
 * mirroring writing field for field.
 */
namespace MU.Data.Net
{
/**跨服登录(票据登录) */
public class ReqCrossLoginMessage : Message
{
    private long _userId;
    private long _playerId;
    /// <summary>
    /// A long, the same type as the ticket delivered in ResLadderApplyMessage; this class neither
    /// checks nor changes it.
    /// </summary>
    private long _ticket;
    public ReqCrossLoginMessage()
    {
    }
    public long userId
    {
        get {return _userId;}
        set {_userId = value;}
    }

    public long playerId
    {
        get {return _playerId;}
        set {_playerId = value;}
    }

    public long ticket
    {
        get {return _ticket;}
        set {_ticket = value;}
    }

    protected override bool writing()
    {
        writeLong(this.userId);
        writeLong(this.playerId);
        writeLong(this.ticket);
        return true;
    }
    public override int getId()
    {
        return 800006;
    }
    /// <summary>
    /// getQueue and getServer carry no override keyword and return null here.
    /// </summary>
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
        this.userId = readLong();
        this.playerId = readLong();
        this.ticket = readLong();
        return true;
    }
}
}
