/*
 * Carries an activity id, an awardConfig string and a remain value, written and read as int,
 * string, int. This class moves awardConfig as one opaque string and leaves any structure inside
 * it to whatever reads it.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResPlayerLevelActivityPanelMessage : Message {
		
		
		
		private int _activityId;
		public int activityId {
			get {
				return _activityId;
			}
			set {
				_activityId = value;
			}
		}
		
		private string _awardConfig;
		public string awardConfig {
			get {
				return _awardConfig;
			}
			set {
				_awardConfig = value;
			}
		}
		
		private int _remain;
		public int remain {
			get {
				return _remain;
			}
			set {
				_remain = value;
			}
		}
		
		protected override bool writing(){
			writeInt(activityId);
			writeString(awardConfig);
			writeInt(remain);
			return true;
		}
		
		public override int getId() {
			return 138200;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			activityId = readInt();
			awardConfig = readString();
			remain = readInt();
			return true;
		}
		
	}
}
