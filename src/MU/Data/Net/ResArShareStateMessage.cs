/*
 * Carries one byte, arShareState, written and read as a single byte. The code gives no meaning to
 * particular values, so any value from 0 to 255 is passed along.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResArShareStateMessage : Message {
		
		
		
		private byte _arShareState;
		public byte arShareState {
			get {
				return _arShareState;
			}
			set {
				_arShareState = value;
			}
		}
		
		protected override bool writing(){
			writeByte(arShareState);
			return true;
		}
		
		public override int getId() {
			return 720600;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			arShareState = readByte();
			return true;
		}
		
	}
}
