/*
 * Response reporting a bulletin change together with who made it: the player id, name and power
 * level, then the new bulletin text and a change count.
 */
namespace MU.Data.Net
{
	//帮派信息变更返回
	public class ResGuildBulletinChangedMessage : Message {
		//玩家id
		private long _playerId;
		//玩家名字
		private string _playerName;
		//玩家权限等级
		private byte _guildPowerLevel;
		//公告
		private string _guildBulletin;
		//改变公告次数
		private int _bulletinFreeChangeCount;

		public ResGuildBulletinChangedMessage(){}


		public long playerId{
			set{ _playerId = value;}
			get{return _playerId;}
		}
		public string playerName{
			set{ _playerName = value;}
			get{return _playerName;}
		}
		public byte guildPowerLevel{
			set{ _guildPowerLevel = value;}
			get{return _guildPowerLevel;}
		}
		public string guildBulletin{
			set{ _guildBulletin = value;}
			get{return _guildBulletin;}
		}
		/// <summary>
		/// bulletinFreeChangeCount travels as a full int, unlike the single byte used for
		/// guildPowerLevel.
		/// </summary>
		public int bulletinFreeChangeCount{
			set{ _bulletinFreeChangeCount = value;}
			get{return _bulletinFreeChangeCount;}
		}
		
		/// <summary>
		/// The order long, string, byte, string, int must match reading exactly. Moving either
		/// string would pair the name and the bulletin text with the wrong fields.
		/// </summary>
		protected override bool writing()
		{
			writeLong(playerId);
			writeString(playerName);
			writeByte(guildPowerLevel);
			writeString(guildBulletin);
			writeInt(bulletinFreeChangeCount);
			return true;
		}
		
		public override int getId()
		{
			return 730340;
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
			guildPowerLevel = readByte();
			guildBulletin = readString();
			bulletinFreeChangeCount = readInt();
			return true;
		}
	}
}
