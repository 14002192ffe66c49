/*
 * Shield skill info request with no payload. Writing and reading are empty, so only the message id
 * is sent.
 */
namespace MU.Data.Net
{
	public class ReqShieldSkillInfoMessage : Message
	{
		public ReqShieldSkillInfoMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 744004;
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
