/*
 * Declares a message with an empty body: writing emits nothing and reading consumes nothing, so
 * the only thing this class contributes is the number from getId.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqGeniusMessage : Message {
    public ReqGeniusMessage()
    {
    }

    protected override bool writing()
    {
        return true;
    }

    public override int getId()
    {
    	return 102115;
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
        return true;
    }
}
}
