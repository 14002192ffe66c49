/*
 * A request whose only payload is the password string, written with writeString and read with
 * readString. getId returns 800017, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqCrossWorldBackLoginMessage : Message
	{


		private string _password;

		public ReqCrossWorldBackLoginMessage(){
		}

		public string password {
			set{
				this._password = value;
			}get{
				return this._password;
			}
		}

		protected override bool writing(){
			writeString(password);
			return true;
		}

		public override int getId(){
			return 800017;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			password = readString();
			return true;
		}
		
	}
}
