/*
 * Message with id 700305 whose only payload is the clientId string, written and read by a single
 * string call each way. getQueue and getServer return null.
 */
namespace MU.Data.Net {

public class ReqUpdateGTClientIdMessage : Message
{
    public ReqUpdateGTClientIdMessage() {
    }

    private string _clientId;
    public string clientId{
        get { return _clientId; }
        set { _clientId = value; }
    }

    protected override bool writing()
    {
        writeString(clientId);
        return true;
    }

    public override int getId() {
        return 700305;
    }

    public string getQueue() {
        return null;
    }

    public string getServer() {
        return null;
    }
    protected override bool reading()
    {
        clientId = readString();
        return true;
    }
}

}
