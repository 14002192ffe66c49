/*
 * Shield upgrade request with no payload: both serialization methods are empty, and the message id
 * carries the request.
 */
namespace MU.Data.Net
{
	public class ReqShieldUpgradeMessage : Message
	{
		public ReqShieldUpgradeMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 744002;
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
