/*
 * A response with no payload. writing and reading return true without touching the stream, and
 * getId always returns 123202.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 需要解锁
	/// </summary>
	public class ResRequireUnLockMessage:Message {
		
		public ResRequireUnLockMessage() {

		}





		protected override bool writing() {
			return true;

		}

		public override int getId() {
			return 123202;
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
