/*
 * A request carrying a long targetGuild and an int bookScore. getId returns 117004, and getQueue
 * and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqCrossGuildDeclareWarMessage : Message
	{

		private long _targetGuild;
	    private int _bookScore;

	    public ReqCrossGuildDeclareWarMessage(){
		}

		public long targetGuild {
			set{
				this._targetGuild = value;
			}get{
				return this._targetGuild;
			}
		}

		public int bookScore {
			set{
				this._bookScore = value;
			}get{
				return this._bookScore;
			}
		}

		/// <summary>
		/// targetGuild goes first as a long, then bookScore as an int. reading must consume them in
		/// that order.
		/// </summary>
		protected override bool writing(){
			writeLong(targetGuild);
			writeInt(bookScore);
			return true;
		}

		public override int getId(){
			return 117004;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			targetGuild = readLong();
			bookScore = readInt();
			return true;
		}
		
	}
}
