/*
 * A request with no payload fields. writing and reading only return true, and getId returns the
 * constant 600209 for every instance.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 打开魔法书
	/// </summary>
	public class ReqMagicbookMessage:Message {
		
		public ReqMagicbookMessage() {

		}





		protected override bool writing() {
			return true;

		}

		public override int getId() {
			return 600209;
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
