/*
 * Response wrapping a single GuildShortInfo bean. writing hands it to writeBean and reading builds
 * one through readBean, so the bean's own layout defines the body.
 */
namespace MU.Data.Net
{
	//更新结盟公会信息
	public class ResAllianceGuildUpdateMessage : Message {
		//公会短信息
		private GuildShortInfo _info;

		public ResAllianceGuildUpdateMessage(){}


		public GuildShortInfo info{
			set{ _info = value;}
			get{return _info;}
		}
		
		protected override bool writing()
		{
			writeBean(info);
			return true;
		}
		
		public override int getId()
		{
			return 730386;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			info = this.readBean<GuildShortInfo>();
			return true;
		}
	}
}
