/*
 * A message whose full body is one int, rewardId. getId returns 731003, and both getQueue and
 * getServer return null.
 */
namespace MU.Data.Net
{
	public class ResBriskRewardMessage : Message
	{


	    private int _rewardId;

	    public ResBriskRewardMessage(){
		}

	    public int rewardId {
			set{
				this._rewardId = value;
			}get{
				return this._rewardId;
			}
		}

		protected override bool writing(){
		    writeInt(rewardId);
		    return true;
		}

		public override int getId(){
			return 731003;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    rewardId = readInt();
			return true;
		}
		
	}
}
