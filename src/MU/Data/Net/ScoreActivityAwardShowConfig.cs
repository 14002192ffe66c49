/*
 * A nested entry of lowerBound, upperBound and a config string, sent as int, int, string and
 * carried inside ResPVPScoreActivityPanelMessage's showConfigList. The code does not check that
 * lowerBound is at most upperBound.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ScoreActivityAwardShowConfig : Bean {
		
		
		
		private int _lowerBound;
		public int lowerBound {
			get {
				return _lowerBound;
			}
			set {
				_lowerBound = value;
			}
		}
		
		private int _upperBound;
		public int upperBound {
			get {
				return _upperBound;
			}
			set {
				_upperBound = value;
			}
		}
		
		private string _config;
		public string config {
			get {
				return _config;
			}
			set {
				_config = value;
			}
		}
		
		protected override bool writing(){
			writeInt(lowerBound);
			writeInt(upperBound);
			writeString(config);
			return true;
		}
		
		protected override bool reading(){
			lowerBound = readInt();
			upperBound = readInt();
			config = readString();
			return true;
		}
		
	}
}
