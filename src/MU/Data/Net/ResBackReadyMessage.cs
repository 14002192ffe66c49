/*
 * A message carrying a password string followed by an int serverId. getId returns 810017, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResBackReadyMessage : Message
	{

		private string _password;
	    private int _serverId;

	    public ResBackReadyMessage(){
		}

	    public string password {
			set{
				this._password = value;
			}get{
				return this._password;
			}
		}

	    public int serverId {
			set{
				this._serverId = value;
			}get{
				return this._serverId;
			}
		}

		/// <summary>
		/// The string goes first, then the int. reading consumes them in that order, so reversing
		/// only one method misreads both fields.
		/// </summary>
		protected override bool writing(){
		    writeString(password);
		    writeInt(serverId);
		    return true;
		}

		public override int getId(){
			return 810017;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    password = readString();
		    serverId = readInt();
		    return true;
		}
		
	}
}
