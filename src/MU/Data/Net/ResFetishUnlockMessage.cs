/*
 * Response with two ints, kind and then unlock, written and read in that order under id 813017.
 * There is no nested data, so the payload is just those two ints.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResFetishUnlockMessage : Message {
		private int _kind;
		private int _unlock;
		 public ResFetishUnlockMessage() 
		{
		}
		 

		public int kind 
		{
			get { return _kind;}
			set { _kind = value; }
		}
	
		public int unlock 
		{
			get { return _unlock;}
			set { _unlock = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.kind);
			writeInt(this.unlock);
			return true;
		}

		public override int getId() {
				return 813017;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.kind = readInt();
			this.unlock = readInt();
			return true;
		}

		
	}
}
