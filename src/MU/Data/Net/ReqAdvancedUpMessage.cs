/*
 * A request that carries no fields: writing and reading return true without writing or reading
 * anything, and getId always returns 600214.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 一键升级
	/// </summary>
	public class ReqAdvancedUpMessage:Message {
		
		public ReqAdvancedUpMessage() {

		}





		protected override bool writing() {
			return true;

		}

		public override int getId() {
			return 600214;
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
