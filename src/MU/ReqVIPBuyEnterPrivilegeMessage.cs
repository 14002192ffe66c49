/*
 * Request message 740003 carrying one int, dungeonPrototypeId, written with writeInt and read back
 * with readInt.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ReqVIPBuyEnterPrivilegeMessage : Message
{
	private int _dungeonPrototypeId ;


	public  ReqVIPBuyEnterPrivilegeMessage()
	{
	}

	public int dungeonPrototypeId
	{
		get {
				return _dungeonPrototypeId;
			}
		set { 
				_dungeonPrototypeId = value;
			}
	}

	/// <summary>
	/// The whole payload is this single int; an instance whose property was never set sends 0, the
	/// default of the field.
	/// </summary>
	protected override  bool writing()
	{
		writeInt(dungeonPrototypeId);
		return true;
	}

	public override  int getId()
	{
		return 740003;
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
		 dungeonPrototypeId = readInt();
		return true;
	}
}



}
}
}
