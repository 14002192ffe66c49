/*
 * A request whose body is one long, guildId, written with writeLong and read with readLong. getId
 * returns 117009, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqViewGuildSubscriberMessage : Message
	{


		private long _guildId;

		public ReqViewGuildSubscriberMessage(){
		}

		public long guildId {
			set{
				this._guildId = value;
			}get{
				return this._guildId;
			}
		}

		protected override bool writing(){
			writeLong(guildId);
			return true;
		}

		public override int getId(){
			return 117009;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			guildId = readLong();
			return true;
		}
		
	}
}
