

/*
 * Holds three ints, id, point and times, which writing sends and reading restores in that same
 * order, so the two methods must be kept in step.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 海点领奖信息
	///活动开服抢货
	/// </summary>
	public class HaiPointInfo : Bean
	{
		private int _id;
		private int _point;
		private int _times;
		public HaiPointInfo()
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

		public int point
		{
			get{
				return _point;
			}
			set{
				_point = value;
			}
		}

		public int times
		{
			get{
				return _times;
			}
			set{
				_times = value;
			}
		}


		protected override bool writing(){
			writeInt(id);
			writeInt(point);
			writeInt(times);
			return true;
		}

		/// <summary>
		/// Because all three fields are ints, a swapped pair here would exchange values rather than
		/// fail.
		/// </summary>
		protected override bool reading(){
			id = readInt();
			point = readInt();
			times = readInt();
			return true;
		}
	}
}
