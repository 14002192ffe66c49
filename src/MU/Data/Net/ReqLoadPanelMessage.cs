/*
 * Message with id 800009 and no payload. writing() and reading() transfer nothing, so only its id
 * distinguishes it.
 */
namespace MU.Data.Net {

public class ReqLoadPanelMessage : Message
{
    public ReqLoadPanelMessage() {
    }

    protected override bool writing()
    {
        return true;
    }

    public override int getId() {
        return 800009;
    }

    public string getQueue() {
        return null;
    }

    public string getServer() {
        return null;
    }
    protected override bool reading()
    {
        return true;
    }
}

}
