/*
 * Request naming a fetish by a long id and an int location, written and read in that order under
 * message id 813003. Its layout matches the first two fields of ReqFetishStrengthenMessage.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqFetishUpgradeMessage : Message {
		private long _fetishId;
		private int _fetishLocation;
		 public ReqFetishUpgradeMessage() 
		{
		}
		 

		public long fetishId 
		{
			get { return _fetishId;}
			set { _fetishId = value; }
		}
	
		public int fetishLocation 
		{
			get { return _fetishLocation;}
			set { _fetishLocation = value; }
		}
	

		protected override bool writing()
		{
			writeLong(this.fetishId);
			writeInt(this.fetishLocation);
			return true;
		}

		public override int getId() {
				return 813003;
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
			this.fetishLocation = readInt();
			return true;
		}

		
	}
}
