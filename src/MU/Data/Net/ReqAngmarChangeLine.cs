/*
 * A request message with no payload. writing and reading write or read nothing and return true,
 * and getId supplies its fixed identifier.
 */
namespace MU.Data.Net
{
	public class ReqAngmarChangeLine : Message
	{
		public ReqAngmarChangeLine()
		{
		}
		protected override bool writing()
		{
			return true;
		}
		public override int getId()
		{
			return 700245;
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
