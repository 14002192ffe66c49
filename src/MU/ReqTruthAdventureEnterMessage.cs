/*
 * Request message with id 737000 and no payload; writing and reading return true without writing
 * or reading any field.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ReqTruthAdventureEnterMessage : Message
{
	public  ReqTruthAdventureEnterMessage()
	{
	}

	protected override  bool writing()
	{
		return true;
	}

	public override  int getId()
	{
		return 737000;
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
