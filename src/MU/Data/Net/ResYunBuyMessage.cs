/*
 * A message with an empty body: both serialization methods return true without touching the
 * stream, leaving getId to identify it.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResYunBuyMessage : Message {
		
		
		
		protected override bool writing(){
			return true;
		}
		
		public override int getId() {
			return 700123;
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
