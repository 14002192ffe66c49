/*
 * A request naming another player by a long playerId. writing sends that single long and reading
 * takes it back. getId returns 600208, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 查看其他玩家的魔法书
	/// </summary>
	public class ReqSeeOtherMagicbookMessage:Message {
		
		/** 玩家编号 */
		private long _playerId;
		
		public long playerId {
			get {
				return _playerId;
			}
			set { 
				this._playerId = value;				
			}
		}



		public ReqSeeOtherMagicbookMessage() {

		}





		protected override bool writing() {
			writeLong(playerId);
			return true;

		}

		public override int getId() {
			return 600208;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		protected override bool reading() {
			playerId = readLong();
			return true;
		}

	}
}
