/*
 * A request with an empty body. Both overrides only return true, and getId returns the constant
 * 600211 for every instance.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 魔法破阶
	/// </summary>
	public class ReqBreakthroughMessage:Message {
		
		public ReqBreakthroughMessage() {

		}





		protected override bool writing() {
			return true;

		}

		public override int getId() {
			return 600211;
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
