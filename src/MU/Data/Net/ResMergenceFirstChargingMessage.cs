/*
 * Sends an award byte and a pair of start and end timestamps. Both timestamps are 32-bit ints
 * here, on the wire and in the properties. ResMagicianCeremonyMessage instead sends its endTime as
 * a long, so the two message types do not share a time width.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResMergenceFirstChargingMessage : Message {
		
		
		
		private byte _award;
		public byte award {
			get {
				return _award;
			}
			set {
				_award = value;
			}
		}
		
		private int _startTimestamp;
		public int startTimestamp {
			get {
				return _startTimestamp;
			}
			set {
				_startTimestamp = value;
			}
		}
		
		private int _endTimestamp;
		public int endTimestamp {
			get {
				return _endTimestamp;
			}
			set {
				_endTimestamp = value;
			}
		}
		
		protected override bool writing(){
			writeByte(award);
			writeInt(startTimestamp);
			writeInt(endTimestamp);
			return true;
		}
		
		public override int getId() {
			return 700097;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			award = readByte();
			startTimestamp = readInt();
			endTimestamp = readInt();
			return true;
		}
		
	}
}
