/*
 * Response pairing an int id with an int count, both written and read in that order under id
 * 731602. It has the same id field as ReqActiveFashionMessage, plus the count.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResActiveFashionMessage : Message {
		private int _id;
		private int _count;
		 public ResActiveFashionMessage() 
		{
		}
		 

		public int id 
		{
			get { return _id;}
			set { _id = value; }
		}
	
		public int count 
		{
			get { return _count;}
			set { _count = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.id);
			writeInt(this.count);
			return true;
		}

		public override int getId() {
				return 731602;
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
			this.count = readInt();
			return true;
		}

		
	}
}
