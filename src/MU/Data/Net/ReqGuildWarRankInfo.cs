/*
 * Fieldless message 117011 whose writing() and reading() do nothing beyond returning true.
 */
namespace MU.Data.Net
{
	public class ReqGuildWarRankInfo : Message
	{
		public ReqGuildWarRankInfo()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 117011;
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
