/*
 * A request carrying a long playerId followed by a password string. getId returns 800018, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqReconnectCrossMessage : Message
	{


		private long _playerId;
	    private string _password;

	    public ReqReconnectCrossMessage(){
		}

		public long playerId {
			set{
				this._playerId = value;
			}get{
				return this._playerId;
			}
		}

	    public string password {
			set{
				this._password = value;
			}get{
				return this._password;
			}
		}

		/// <summary>
		/// playerId is written first as a long and the string second. reading follows the same
		/// order.
		/// </summary>
		protected override bool writing(){
			writeLong(playerId);
			writeString(password);
			return true;
		}

		public override int getId(){
			return 800018;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			playerId = readLong();
			password = readString();
			return true;
		}
		
	}
}
