/*
 * Carries two ints, giveFlower then giveBomb, written and read in that order. Both have the same
 * type, so swapping them on one side would still parse but would exchange the values.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResWorshipPanel : Message {
		
		
		
		private int _giveFlower;
		public int giveFlower {
			get {
				return _giveFlower;
			}
			set {
				_giveFlower = value;
			}
		}
		
		private int _giveBomb;
		public int giveBomb {
			get {
				return _giveBomb;
			}
			set {
				_giveBomb = value;
			}
		}
		
		protected override bool writing(){
			writeInt(giveFlower);
			writeInt(giveBomb);
			return true;
		}
		
		public override int getId() {
			return 139553;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			giveFlower = readInt();
			giveBomb = readInt();
			return true;
		}
		
	}
}
