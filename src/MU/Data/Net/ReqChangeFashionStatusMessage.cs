/*
 * Request message with one boolean show flag, written with writeBool and read back with readBool;
 * its message number is 731505, and getQueue and getServer both return null.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqChangeFashionStatusMessage : Message {
		private bool _show;
		 public ReqChangeFashionStatusMessage() 
		{
		}
		 

		public bool show 
		{
			get { return _show;}
			set { _show = value; }
		}
	

		protected override bool writing()
		{
			writeBool(this.show);
			return true;
		}

		public override int getId() {
				return 731505;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.show = readBool();
			return true;
		}

		
	}
}
