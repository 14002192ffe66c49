

/*
 * Pairs an id with a state, both ints. writing serializes them as id then state, and reading
 * parses them in the same order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 领奖状态
	///活动
	/// </summary>
	public class NationalHaiRewardInfo : Bean
	{
		private int _id;
		private int _state;
		public NationalHaiRewardInfo()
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
