/*
 * Request message with id 740000 and no payload; writing and reading succeed without touching the
 * stream.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ReqVIPInfoMessage : Message
{
	public  ReqVIPInfoMessage()
	{
	}

	protected override  bool writing()
	{
		return true;
	}

	public override  int getId()
	{
		return 740000;
	}

	public  string getQueue()
	{
		return null ;
	}

	public  string getServer()
	{
		return null ;
	}

	protected override  bool reading()
	{
		return true;
	}
}



}
}
}
