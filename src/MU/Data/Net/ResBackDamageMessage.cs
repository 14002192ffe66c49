/*
 * Carries a single int named back as its whole body, written and read as one value; getId gives
 * the number that tags the message.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResBackDamageMessage : Message {
    private int _back;
    public ResBackDamageMessage()
    {
    }

    public int back
    {
        set { _back = value; }
        get { return _back; }
    }

    protected override bool writing()
    {
        writeInt(back);
        return true;
    }

    public override int getId()
    {
    	return 525003;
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
        back = readInt();
        return true;
    }
}
}
