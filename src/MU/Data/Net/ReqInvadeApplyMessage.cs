/*
 * A request whose full body is one int, serverId. getId returns 800015, while getQueue and
 * getServer both return null.
 */
namespace MU.Data.Net
{
	public class ReqInvadeApplyMessage : Message
	{


		private int _serverId;

		public ReqInvadeApplyMessage(){
		}

		public int serverId {
			set{
				this._serverId = value;
			}get{
				return this._serverId;
			}
		}

		protected override bool writing(){
			writeInt(serverId);
			return true;
		}

		public override int getId(){
			return 800015;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			serverId = readInt();
			return true;
		}
		
	}
}
