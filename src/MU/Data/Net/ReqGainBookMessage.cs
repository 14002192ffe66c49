/*
 * A request with no fields. writing and reading do nothing but return true, and getId returns
 * 600215.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 领悟
	/// </summary>
	public class ReqGainBookMessage:Message {
		
		public ReqGainBookMessage() {

		}





		protected override bool writing() {
			return true;

		}

		public override int getId() {
			return 600215;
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
