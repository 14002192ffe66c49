/*
 * A message with two ints, rewardId and addLeaveTime, in that order. getId returns 731005, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResBriskLeaveTimeEffectMessage : Message
	{

		private int _rewardId;
	    private int _addLeaveTime;

	    public ResBriskLeaveTimeEffectMessage(){
		}

		public int rewardId {
			set{
				this._rewardId = value;
			}get{
				return this._rewardId;
			}
		}

		public int addLeaveTime {
			set{
				this._addLeaveTime = value;
			}get{
				return this._addLeaveTime;
			}
		}

		/// <summary>
		/// rewardId is written before addLeaveTime and read back in the same order. Both are plain
		/// ints, so the body is two ints.
		/// </summary>
		protected override bool writing(){
			writeInt(rewardId);
			writeInt(addLeaveTime);
			return true;
		}

		public override int getId(){
			return 731005;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			rewardId = readInt();
			addLeaveTime = readInt();
			return true;
		}
		
	}
}
