/*
 * Request message whose whole payload is one int id; writing and reading move only that value, and
 * getId returns 731504 for this type.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqEquipFashionMessage : Message {
		private int _id;
		 public ReqEquipFashionMessage() 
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
				return 731504;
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
