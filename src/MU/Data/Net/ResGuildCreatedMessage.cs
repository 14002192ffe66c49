/*
 * Response pairing a total page count byte with a GuildShortInfo bean. writing sends the byte
 * first and then the bean, and reading takes them back in that order.
 */
namespace MU.Data.Net
{
	//帮派创建成功
	public class ResGuildCreatedMessage : Message {
		//总页数
		private byte _totalPage;
		//帮派信息
		private GuildShortInfo _guildInfo;

		public ResGuildCreatedMessage(){}


		public byte totalPage{
			set{ _totalPage = value;}
			get{return _totalPage;}
		}
		public GuildShortInfo guildInfo{
			set{ _guildInfo = value;}
			get{return _guildInfo;}
		}
		
		protected override bool writing()
		{
			writeByte(totalPage);
			writeBean(guildInfo);
			return true;
		}
		
		public override int getId()
		{
			return 730350;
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
			guildInfo = this.readBean<GuildShortInfo>();
			return true;
		}
	}
}
