/*
 * Request carrying a long fetishId followed by an int operateType under message id 813004. Writing
 * emits the two fields in that order, and reading restores them the same way.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqFetishEmbedMessage : Message {
		private long _fetishId;
		private int _operateType;
		 public ReqFetishEmbedMessage() 
		{
		}
		 

		public long fetishId 
		{
			get { return _fetishId;}
			set { _fetishId = value; }
		}
	
		public int operateType 
		{
			get { return _operateType;}
			set { _operateType = value; }
		}
	

		protected override bool writing()
		{
			// The long id must come before the int type, because reading expects them in this
			// order.
			writeLong(this.fetishId);
			writeInt(this.operateType);
			return true;
		}

		public override int getId() {
				return 813004;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.fetishId = readLong();
			this.operateType = readInt();
			return true;
		}

		
	}
}
