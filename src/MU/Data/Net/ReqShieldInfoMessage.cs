/*
 * Shield info request with no fields. Serialization writes and reads nothing, and the message id
 * alone carries its meaning.
 */
namespace MU.Data.Net
{
	public class ReqShieldInfoMessage : Message
	{
		public ReqShieldInfoMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 744001;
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
