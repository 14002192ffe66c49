

/*
 * Holds a condition of two ints, type then times, which writing serializes and reading parses in
 * the same order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 寻宝条件
	///活动
	/// </summary>
	public class TreasureCondition : Bean
	{
		private int _type;
		private int _times;
		public TreasureCondition()
		{
		}

		public int type
		{
			get{
				return _type;
			}
			set{
				_type = value;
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
			writeInt(type);
			writeInt(times);
			return true;
		}

		protected override bool reading(){
			type = readInt();
			times = readInt();
			return true;
		}
	}
}
