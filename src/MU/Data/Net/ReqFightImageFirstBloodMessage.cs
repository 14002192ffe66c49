/*
 * Payload-free request whose writing and reading only return true; the id 700010 is the only thing
 * that sets it apart.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqFightImageFirstBloodMessage : Message {
		 public ReqFightImageFirstBloodMessage() 
		{
		}
		 

		protected override bool writing()
		{
			return true;
		}

		public override int getId() {
				return 700010;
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
