/*
 * A two-integer entry, id then amount, nested inside ArtifactInfo's remolds list; both methods
 * keep that order.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class Remold : Bean {
		
		
		
		private int _id;
		public int id {
			get {
				return _id;
			}
			set {
				_id = value;
			}
		}
		
		private int _amount;
		public int amount {
			get {
				return _amount;
			}
			set {
				_amount = value;
			}
		}
		
		protected override bool writing(){
			writeInt(id);
			writeInt(amount);
			return true;
		}
		
		protected override bool reading(){
			id = readInt();
			amount = readInt();
			return true;
		}
		
	}
}
