/*
 * Empty-payload request identified only by id 813001; writing and reading both return true without
 * touching the stream.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqFetishInfoMessage : Message {
		 public ReqFetishInfoMessage() 
		{
		}
		 

		protected override bool writing()
		{
			return true;
		}

		public override int getId() {
				return 813001;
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
