/*
 * Carries a world level, an end time as a 64-bit value and a clientShow string, in that order.
 * There are no lists, so the body is always int, long, string.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResMagicianCeremonyMessage : Message {
		
		
		
		private int _worldLevel;
		public int worldLevel {
			get {
				return _worldLevel;
			}
			set {
				_worldLevel = value;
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
		
		private string _clientShow;
		public string clientShow {
			get {
				return _clientShow;
			}
			set {
				_clientShow = value;
			}
		}
		
		protected override bool writing(){
			writeInt(worldLevel);
			writeLong(endTime);
			writeString(clientShow);
			return true;
		}
		
		public override int getId() {
			return 700666;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			worldLevel = readInt();
			endTime = readLong();
			clientShow = readString();
			return true;
		}
		
	}
}
