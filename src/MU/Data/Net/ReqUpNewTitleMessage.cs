/*
 * Payload-free request under id 750000. writing() and reading() do nothing and return true, so the
 * id is all the message carries.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 请求更新主角称号消息
	/// </summary>
	public class ReqUpNewTitleMessage:Message
	{
		public ReqUpNewTitleMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 750000;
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
