/*
 * Response describing a player by id, name, level and power level, written and read in that order.
 */
namespace MU.Data.Net
{
	//被踢出帮派
	public class ResExpelledMessage : Message {
		//被踢人id
		private long _playerId;
		//被踢人名字
		private string _playerName;
		//被踢人等级
		private int _playerLevel;
		//被踢人权限
		private byte _guildPowerLevel;

		public ResExpelledMessage(){}


		public long playerId{
			set{ _playerId = value;}
			get{return _playerId;}
		}
		public string playerName{
			set{ _playerName = value;}
			get{return _playerName;}
		}
		public int playerLevel{
			set{ _playerLevel = value;}
			get{return _playerLevel;}
		}
		public byte guildPowerLevel{
			set{ _guildPowerLevel = value;}
			get{return _guildPowerLevel;}
		}
		
		/// <summary>
		/// playerLevel is an int in the class, but it goes on the wire through writeShort and comes
		/// back through readShort. The wire slot is only as wide as a short, so the value is
		/// bounded by what writeShort can carry.
		/// </summary>
		protected override bool writing()
		{
			writeLong(playerId);
			writeString(playerName);
			writeShort(playerLevel);
			writeByte(guildPowerLevel);
			return true;
		}
		
		public override int getId()
		{
			return 730345;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			playerId = readLong();
			playerName = readString();
			playerLevel = readShort();
			guildPowerLevel = readByte();
			return true;
		}
	}
}
