/*
 * Sends a single genius id, so the message body is one int. getId supplies the fixed number that
 * tags this message type, and reading mirrors writing, so the same class can also decode the body.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqActiveGeniusMessage : Message {
    private int _geniusId;
    public ReqActiveGeniusMessage()
    {
    }

    public int geniusId
    {
        set { _geniusId = value; }
        get { return _geniusId; }
    }

    protected override bool writing()
    {
        writeInt(geniusId);
        return true;
    }

    public override int getId()
    {
    	return 102114;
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
        geniusId = readInt();
        return true;
    }
}
}
