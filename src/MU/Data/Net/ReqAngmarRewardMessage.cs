/*
 * Payload-free message whose id is 700248; both writing() and reading() return true without
 * touching the stream.
 */
namespace MU.Data.Net
{
	public class ReqAngmarRewardMessage : Message
	{
		public ReqAngmarRewardMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700248;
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
