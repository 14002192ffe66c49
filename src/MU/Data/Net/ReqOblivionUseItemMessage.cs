/*
 * Has no fields to encode: writing and reading return true immediately, so getId's fixed number is
 * all that distinguishes it.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqOblivionUseItemMessage
	public class ReqOblivionUseItemMessage : Message
	{
		public ReqOblivionUseItemMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 142003;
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
