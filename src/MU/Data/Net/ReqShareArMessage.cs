/*
 * Another message with no payload: both serialization methods return true without touching the
 * stream, so getId alone identifies it.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqShareArMessage : Message {
		
		
		
		protected override bool writing(){
			return true;
		}
		
		public override int getId() {
			return 720601;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			return true;
		}
		
	}
}
