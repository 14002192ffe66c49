/*
 * A request carrying three ints: serverId, gameId and subtype. getId returns 800019, and getQueue
 * and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqEnterApplyMessage : Message
	{


		private int _serverId;
	    private int _gameId;
	    private int _subtype;

	    public ReqEnterApplyMessage(){
		}

		public int serverId {
			set{
				this._serverId = value;
			}get{
				return this._serverId;
			}
		}

		public int gameId {
			set{
				this._gameId = value;
			}get{
				return this._gameId;
			}
		}

		public int subtype {
			set{
				this._subtype = value;
			}get{
				return this._subtype;
			}
		}

		/// <summary>
		/// The three ints go out in declaration order and reading takes them back in the same
		/// order, so reordering either side alone swaps values.
		/// </summary>
		protected override bool writing(){
			writeInt(serverId);
			writeInt(gameId);
			writeInt(subtype);
			return true;
		}

		public override int getId(){
			return 800019;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			serverId = readInt();
			gameId = readInt();
			subtype = readInt();
			return true;
		}
		
	}
}
