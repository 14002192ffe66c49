/*
 * A request with an empty body. writing and reading leave the stream alone and return true, and
 * getId returns 123005.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 请求锁定
	/// </summary>
	public class ReqLockMessage:Message {
		
		public ReqLockMessage() {

		}





		protected override bool writing() {
			return true;

		}

		public override int getId() {
			return 123005;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		protected override bool reading() {
			return true;
		}

	}
}
