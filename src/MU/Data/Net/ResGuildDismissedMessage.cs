/*
 * Response pairing a total page count with a guild id, sent as a byte and then a long. Its shape
 * mirrors the created message, but it carries only the id instead of a full guild bean.
 */
namespace MU.Data.Net
{
	//帮派解散通知
	public class ResGuildDismissedMessage : Message {
		//总页数
		private byte _totalPage;
		//帮派id
		private long _guildId;

		public ResGuildDismissedMessage(){}


		public byte totalPage{
			set{ _totalPage = value;}
			get{return _totalPage;}
		}
		public long guildId{
			set{ _guildId = value;}
			get{return _guildId;}
		}
		
		protected override bool writing()
		{
			writeByte(totalPage);
			writeLong(guildId);
			return true;
		}
		
		public override int getId()
		{
			return 730349;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			totalPage = readByte();
			guildId = readLong();
			return true;
		}
	}
}
