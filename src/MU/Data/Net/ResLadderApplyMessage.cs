/*
 * Returns nine fields describing a remote endpoint and a player: an ip string, an int named prot,
 * then name, serverId, platform, level, job, a long ticket and a backPassword string. Writing and
 * reading follow the declaration order exactly; strings and ints alternate, so a single swap would
 * misread every later field.
 */
namespace MU.Data.Net
{
/**跨服地址 */
public class ResLadderApplyMessage : Message
{
    private string _ip;
    private int _prot;
    private string _name;
    private int _serverId;
    private string _platform;
    private int _level;
    private int _job;
    /// <summary>
    /// The ticket is a long and backPassword a string, the same types as
    /// ReqCrossLoginMessage.ticket and ReqBackLoginMessage.password; this class only carries them.
    /// </summary>
    private long _ticket;
    private string _backPassword;
    public ResLadderApplyMessage()
    {
    }
    public string ip
    {
        get {return _ip;}
        set {_ip = value;}
    }

    public int prot
    {
        get {return _prot;}
        set {_prot = value;}
    }

    public string name
    {
        get {return _name;}
        set {_name = value;}
    }

    public int serverId
    {
        get {return _serverId;}
        set {_serverId = value;}
    }

    public string platform
    {
        get {return _platform;}
        set {_platform = value;}
    }

    public int level
    {
        get {return _level;}
        set {_level = value;}
    }

    public int job
    {
        get {return _job;}
        set {_job = value;}
    }

    public long ticket
    {
        get {return _ticket;}
        set {_ticket = value;}
    }

    public string backPassword
    {
        get {return _backPassword;}
        set {_backPassword = value;}
    }

    protected override bool writing()
    {
        writeString(this.ip);
        // prot is an int, so it is written with writeInt between the ip and name strings.
        writeInt(this.prot);
        writeString(this.name);
        writeInt(this.serverId);
        writeString(this.platform);
        writeInt(this.level);
        writeInt(this.job);
        writeLong(this.ticket);
        writeString(this.backPassword);
        return true;
    }
    public override int getId()
    {
        return 810005;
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
        this.ip = readString();
        this.prot = readInt();
        this.name = readString();
        this.serverId = readInt();
        this.platform = readString();
        this.level = readInt();
        this.job = readInt();
        this.ticket = readLong();
        this.backPassword = readString();
        return true;
    }
}
}
