/*
 * A request with an empty body. writing and reading touch no data and return true, so only the id
 * 117006 identifies it.
 */
namespace MU.Data.Net
{
	public class ReqCrossGuildAwardsDeliveringPanelMessage : Message
	{

		public ReqCrossGuildAwardsDeliveringPanelMessage(){
		}

		protected override bool writing(){
			return true;
		}

		public override int getId(){
			return 117006;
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
