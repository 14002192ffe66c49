/*
 * Carries a comment on a statue: statue id and player id as longs, an int type and the comment
 * string. The layout is fixed at long, long, int, string, with no lists. Both methods must keep
 * the two longs in the same order, or the statue and player ids are silently swapped.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResSendComment : Message {
		
		
		
		private long _statueId;
		public long statueId {
			get {
				return _statueId;
			}
			set {
				_statueId = value;
			}
		}
		
		private long _playerId;
		public long playerId {
			get {
				return _playerId;
			}
			set {
				_playerId = value;
			}
		}
		
		private int _type;
		public int type {
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}
		
		private string _comment;
		public string comment {
			get {
				return _comment;
			}
			set {
				_comment = value;
			}
		}
		
		protected override bool writing(){
			writeLong(statueId);
			writeLong(playerId);
			writeInt(type);
			writeString(comment);
			return true;
		}
		
		public override int getId() {
			return 139551;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			statueId = readLong();
			playerId = readLong();
			type = readInt();
			comment = readString();
			return true;
		}
		
	}
}
