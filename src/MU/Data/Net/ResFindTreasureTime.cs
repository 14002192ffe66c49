/*
 * A reply of two int counters, equipFindTime then runeFindTime, written and read in that order.
 */
namespace MU.Data.Net
{
	public class ResFindTreasureTime : Message
	{
		private int _equipFindTime; // 装备寻宝累积天数
		private int _runeFindTime;// 符文寻宝累积天数
		public ResFindTreasureTime()
		{
		}
		public int equipFindTime
		{
			get
			{
				return _equipFindTime;
			}
			set
			{
				_equipFindTime = value;
			}
		}

		public int runeFindTime
		{
			get
			{
				return _runeFindTime;
			}
			set
			{
				_runeFindTime = value;
			}
		}

		/// <summary>
		/// Both values are written unchecked, so negative numbers are encoded as given.
		/// </summary>
		protected override bool writing()
		{
			writeInt(equipFindTime);
			writeInt(runeFindTime);
			return true;
		}

		public override int getId() { return 528218; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			equipFindTime = readInt();
			runeFindTime = readInt();
			return true;
		}
	}
}
