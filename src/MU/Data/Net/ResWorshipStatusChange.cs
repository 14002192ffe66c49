/*
 * Carries an in-area flag and an end time: a bool through writeBool and readBool, then a 64-bit
 * value. The flag comes first, so reading must take the bool before the long.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResWorshipStatusChange : Message {
		
		
		
		private bool _isInArea;
		public bool isInArea {
			get {
				return _isInArea;
			}
			set {
				_isInArea = value;
			}
		}
		
		private long _endTime;
		public long endTime {
			get {
				return _endTime;
			}
			set {
				_endTime = value;
			}
		}
		
		protected override bool writing(){
			writeBool(isInArea);
			writeLong(endTime);
			return true;
		}
		
		public override int getId() {
			return 139554;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			isInArea = readBool();
			endTime = readLong();
			return true;
		}
		
	}
}
