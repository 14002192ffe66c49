/*
 * Builds a message of two longs and a string, sent under the fixed id from getId; writing emits
 * userId, playerId and password in that order, and reading consumes them the same way.
 */
namespace MU.Data.Net
{
/**跨服后台登录(帐号登录 密码验证) */
public class ReqBackLoginMessage : Message
{
    private long _userId;
    private long _playerId;
    private string _password;
    public ReqBackLoginMessage()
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

    public string password
    {
        get {return _password;}
        set {_password = value;}
    }

    protected override bool writing()
    {
        writeLong(this.userId);
        writeLong(this.playerId);
        // The password is written as a plain string field, with no transformation in this class.
        writeString(this.password);
        return true;
    }
    public override int getId()
    {
        return 800007;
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
        this.userId = readLong();
        this.playerId = readLong();
        this.password = readString();
        return true;
    }
}
}
