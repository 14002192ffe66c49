/*
 * Response carrying one StoreItemInfo bean. writing passes it to writeBean and reading builds it
 * with readBean, so the bean defines the layout.
 */
namespace MU.Data.Net
{
	//格子物品增加
	public class ResGSItemAddMessage : Message {
		//格子物品信息
		private StoreItemInfo _info;

		public ResGSItemAddMessage(){}


		public StoreItemInfo info{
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
			return 730363;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			info = this.readBean<StoreItemInfo>();
			return true;
		}
	}
}
