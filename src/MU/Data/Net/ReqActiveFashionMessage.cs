/*
 * Request message whose only payload is a single int id; writing and reading each handle just that
 * int, and getId returns the fixed message number 731502.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqActiveFashionMessage : Message {
		private int _id;
		 public ReqActiveFashionMessage() 
		{
		}
		 

		public int id 
		{
			get { return _id;}
			set { _id = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.id);
			return true;
		}

		public override int getId() {
				return 731502;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.id = readInt();
			return true;
		}

		
	}
}
