/*
 * Request with no payload: writing and reading do nothing but return true, so the id 731501 is its
 * only distinguishing data.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqFashionDataMessage : Message {
		 public ReqFashionDataMessage() 
		{
		}
		 

		protected override bool writing()
		{
			return true;
		}

		public override int getId() {
				return 731501;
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
