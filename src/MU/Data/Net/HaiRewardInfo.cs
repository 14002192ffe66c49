

/*
 * Pairs a reward id with a state value. writing sends both as ints in the order id then state, and
 * reading takes them back the same way.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 领过的奖
	///活动开服抢货
	/// </summary>
	public class HaiRewardInfo : Bean
	{
		private int _id;
		private int _state;
		public HaiRewardInfo()
		{
		}

		public int id
		{
			get{
				return _id;
			}
			set{
				_id = value;
			}
		}

		public int state
		{
			get{
				return _state;
			}
			set{
				_state = value;
			}
		}


		protected override bool writing(){
			writeInt(id);
			writeInt(state);
			return true;
		}

		protected override bool reading(){
			id = readInt();
			state = readInt();
			return true;
		}
	}
}
