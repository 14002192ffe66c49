/*
 * Message with no payload: writing() and reading() touch no fields, so the message carries nothing
 * beyond the id that getId() returns.
 */
namespace MU.Data.Net
{
	public class ReqFacebookLikeUsMessage:Message
	{
		public ReqFacebookLikeUsMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 1000001;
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
