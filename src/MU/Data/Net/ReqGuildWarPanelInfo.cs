/*
 * Id 117010 message without a body; writing() and reading() are no-ops returning true.
 */
namespace MU.Data.Net
{
	public class ReqGuildWarPanelInfo : Message
	{
		public ReqGuildWarPanelInfo()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 117010;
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
