

/*
 * Holds a score entry of two ints, type then gainedScore, which writing sends and reading restores
 * in that order, so both methods must change together.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 天骄战场评分明细 详情
	///活动
	/// </summary>
	public class ScoreGainInfo : Bean
	{
		private int _type;
		private int _gainedScore;
		public ScoreGainInfo()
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

		public int gainedScore
		{
			get{
				return _gainedScore;
			}
			set{
				_gainedScore = value;
			}
		}


		protected override bool writing(){
			writeInt(type);
			writeInt(gainedScore);
			return true;
		}

		protected override bool reading(){
			type = readInt();
			gainedScore = readInt();
			return true;
		}
	}
}
