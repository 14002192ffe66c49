/*
 * Carries a player's id, name, level, sex byte, job and SN value as six scalar fields, with no
 * lists or nested beans. writing and reading must keep the order long, string, int, byte, int,
 * int. Reordering either side misaligns every field after the change.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class PlayerInfoForLoginCall : Bean {
		
		
		
		private long _playerId;
		public long playerId {
			get {
				return _playerId;
			}
			set {
				_playerId = value;
			}
		}
		
		private string _playerName;
		public string playerName {
			get {
				return _playerName;
			}
			set {
				_playerName = value;
			}
		}
		
		private int _playerLevel;
		public int playerLevel {
			get {
				return _playerLevel;
			}
			set {
				_playerLevel = value;
			}
		}
		
		private byte _sex;
		public byte sex {
			get {
				return _sex;
			}
			set {
				_sex = value;
			}
		}
		
		private int _job;
		public int job {
			get {
				return _job;
			}
			set {
				_job = value;
			}
		}
		
		private int _SN;
		public int SN {
			get {
				return _SN;
			}
			set {
				_SN = value;
			}
		}
		
		protected override bool writing(){
			writeLong(playerId);
			writeString(playerName);
			writeInt(playerLevel);
			// sex travels as a single byte, so its property holds only values from 0 to 255.
			writeByte(sex);
			writeInt(job);
			writeInt(SN);
			return true;
		}
		
		protected override bool reading(){
			playerId = readLong();
			playerName = readString();
			playerLevel = readInt();
			sex = readByte();
			job = readInt();
			SN = readInt();
			return true;
		}
		
	}
}
