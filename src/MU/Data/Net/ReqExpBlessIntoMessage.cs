/*
 * Request message whose payload is a single int intoType, written and read as one int; getId
 * reports 139590, while getQueue and getServer both return null.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqExpBlessIntoMessage : Message {
		private int _intoType;
		 public ReqExpBlessIntoMessage() 
		{
		}
		 

		public int intoType 
		{
			get { return _intoType;}
			set { _intoType = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.intoType);
			return true;
		}

		public override int getId() {
				return 139590;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.intoType = readInt();
			return true;
		}

		
	}
}
