/*
 * Request message with id 737002 and no payload; writing and reading both return true without
 * touching the stream.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ReqTruthAdventureQuitMessage : Message
{
	public  ReqTruthAdventureQuitMessage()
	{
	}

	protected override  bool writing()
	{
		return true;
	}

	public override  int getId()
	{
		return 737002;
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
