/*
 * Response naming one item instance by its long id. writing and reading handle only that id, with
 * no bean describing the item.
 */
namespace MU.Data.Net
{
	//格子物品移除
	public class ResGSItemRemoveMessage : Message {
		//物品实例id
		private long _itemId;

		public ResGSItemRemoveMessage(){}


		public long itemId{
			set{ _itemId = value;}
			get{return _itemId;}
		}
		
		protected override bool writing()
		{
			writeLong(itemId);
			return true;
		}
		
		public override int getId()
		{
			return 730362;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			itemId = readLong();
			return true;
		}
	}
}
