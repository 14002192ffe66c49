

/*
 * Holds one diamond lottery entry of three ints and a string. writing and reading both handle them
 * in the order id, type, reward, log, so the two methods must change together.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 钻石抽奖
	///活动
	/// </summary>
	public class DiamondBean : Bean
	{
		private int _id;
		private int _type;
		private string _reward;
		private int _log;
		public DiamondBean()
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

		public int type
		{
			get{
				return _type;
			}
			set{
				_type = value;
			}
		}

		public string reward
		{
			get{
				return _reward;
			}
			set{
				_reward = value;
			}
		}

		public int log
		{
			get{
				return _log;
			}
			set{
				_log = value;
			}
		}


		protected override bool writing(){
			writeInt(id);
			writeInt(type);
			// reward sits between type and log on the wire, so reordering these calls on one side
			// shifts every later field for the reader.
			writeString(reward);
			writeInt(log);
			return true;
		}

		protected override bool reading(){
			id = readInt();
			type = readInt();
			reward = readString();
			log = readInt();
			return true;
		}
	}
}
