

/*
 * Holds one claimable point reward: four ints, id, point, times and awards, followed by the
 * awardsStr string. writing and reading both handle them in that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 海点可领奖信息
	///活动
	/// </summary>
	public class NationalHaiPointInfo : Bean
	{
		private int _id;
		private int _point;
		private int _times;
		private int _awards;
		/// <summary>
		/// awardsStr is the last field on the wire, after the int awards, so any field added ahead
		/// of it changes where the reader finds it.
		/// </summary>
		private string _awardsStr;
		public NationalHaiPointInfo()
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

		public int awards
		{
			get{
				return _awards;
			}
			set{
				_awards = value;
			}
		}

		public string awardsStr
		{
			get{
				return _awardsStr;
			}
			set{
				_awardsStr = value;
			}
		}


		protected override bool writing(){
			writeInt(id);
			writeInt(point);
			writeInt(times);
			writeInt(awards);
			writeString(awardsStr);
			return true;
		}

		protected override bool reading(){
			id = readInt();
			point = readInt();
			times = readInt();
			awards = readInt();
			awardsStr = readString();
			return true;
		}
	}
}
