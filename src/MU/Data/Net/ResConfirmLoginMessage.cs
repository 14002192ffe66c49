/*
 * An empty-bodied message: writing and reading transfer nothing and return true. getId returns
 * 117215, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResConfirmLoginMessage : Message
	{

		public ResConfirmLoginMessage(){
		}

		protected override bool writing(){
			return true;
		}

		public override int getId(){
			return 117215;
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
