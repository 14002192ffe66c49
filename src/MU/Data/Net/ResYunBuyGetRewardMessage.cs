/*
 * A message with no fields: writing and reading only return true. Its body is therefore empty, and
 * getId alone marks it.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResYunBuyGetRewardMessage : Message {
		
		
		
		protected override bool writing(){
			return true;
		}
		
		public override int getId() {
			return 700117;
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
