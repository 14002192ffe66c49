/*
 * Response with an int operateType, an int kind and one nested ItemInfo bean, serialized in that
 * order under id 813014. Its operateType has the same name and type as the field in
 * ReqFetishEmbedMessage.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResFetishEmbedMessage : Message {
		private int _operateType;
		private int _kind;
		private ItemInfo _embedFetishInfo;
		 public ResFetishEmbedMessage() 
		{
		}
		 

		public int operateType 
		{
			get { return _operateType;}
			set { _operateType = value; }
		}
	
		public int kind 
		{
			get { return _kind;}
			set { _kind = value; }
		}
	
		public ItemInfo embedFetishInfo 
		{
			get { return _embedFetishInfo;}
			set { _embedFetishInfo = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.operateType);
			writeInt(this.kind);
			// The ItemInfo bean is written last with writeBean, and reading uses
			// readBean<ItemInfo>() at the same position.
			writeBean(this.embedFetishInfo);
			return true;
		}

		public override int getId() {
				return 813014;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.operateType = readInt();
			this.kind = readInt();
			this.embedFetishInfo = readBean<ItemInfo>();
			return true;
		}

		
	}
}
