/*
 * Request holding one int id, written and read as a single int; getId returns 731506, and getQueue
 * and getServer return null.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqUnfixFashionMessage : Message {
		private int _id;
		 public ReqUnfixFashionMessage() 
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
				return 731506;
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
