/*
 * Response with the same shape as the add message, one StoreItemInfo bean. Only its different
 * getId value tells a change apart from an addition.
 */
namespace MU.Data.Net
{
	//格子物品变更
	public class ResGSItemChangeMessage : Message {
		//格子物品信息
		private StoreItemInfo _info;

		public ResGSItemChangeMessage(){}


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
			return 730361;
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
