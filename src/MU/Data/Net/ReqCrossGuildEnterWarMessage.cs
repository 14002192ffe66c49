/*
 * An empty-bodied request: writing and reading transfer nothing and return true. getId returns
 * 117007, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqCrossGuildEnterWarMessage : Message
	{

		public ReqCrossGuildEnterWarMessage(){
		}

		protected override bool writing(){
			return true;
		}

		public override int getId(){
			return 117007;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			return true;
		}
		
	}
}
