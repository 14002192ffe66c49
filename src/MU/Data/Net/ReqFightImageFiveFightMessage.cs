/*
 * Another empty request: nothing is serialized in either direction, and getId returns 700012 to
 * identify it.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqFightImageFiveFightMessage : Message {
		 public ReqFightImageFiveFightMessage() 
		{
		}
		 

		protected override bool writing()
		{
			return true;
		}

		public override int getId() {
				return 700012;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			return true;
		}

		
	}
}
