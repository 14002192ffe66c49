/*
 * Response naming a player together with a guild id and guild name, sent as two longs and then a
 * string.
 */
namespace MU.Data.Net
{
	//产出帮派
	public class ResGuildChangeBroadcastMessage : Message {
		//产出成员
		private long _playerId;
		//产出帮派id
		private long _guildId;
		//产出帮派名称
		private string _guildName;

		public ResGuildChangeBroadcastMessage(){}


		public long playerId{
			set{ _playerId = value;}
			get{return _playerId;}
		}
		public long guildId{
			set{ _guildId = value;}
			get{return _guildId;}
		}
		public string guildName{
			set{ _guildName = value;}
			get{return _guildName;}
		}
		
		/// <summary>
		/// playerId and guildId are both longs side by side. Swapping them here or in reading would
		/// still parse and silently exchange the two ids.
		/// </summary>
		protected override bool writing()
		{
			writeLong(playerId);
			writeLong(guildId);
			writeString(guildName);
			return true;
		}
		
		public override int getId()
		{
			return 730352;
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
			guildId = readLong();
			guildName = readString();
			return true;
		}
	}
}
