/*
 * A request with two long fields, rewardId and playerId, in that order. getId returns 117005, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqCrossGuildDeliverAwardsMessage : Message
	{


		private long _rewardId;
	    private long _playerId;

	    public ReqCrossGuildDeliverAwardsMessage(){
		}

		public long rewardId {
			set{
				this._rewardId = value;
			}get{
				return this._rewardId;
			}
		}

	    public long playerId {
			set{
				this._playerId = value;
			}get{
				return this._playerId;
			}
		}

		/// <summary>
		/// Both values are longs, so the body is two longs. Swapping these lines would swap the two
		/// ids when they are read back.
		/// </summary>
		protected override bool writing(){
		    writeLong(rewardId);
		    writeLong(playerId);
		    return true;
		}

		public override int getId(){
			return 117005;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    rewardId = readLong();
		    playerId = readLong();
		    return true;
		}
		
	}
}
