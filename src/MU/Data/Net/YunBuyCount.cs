

/*
 * Holds a name string followed by two ints, num and job. writing writes them and reading reads
 * them in the same order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 各帮派次数信息
	///gm活动
	/// </summary>
	public class YunBuyCount : Bean
	{
		private string _name;
		private int _num;
		private int _job;
		public YunBuyCount()
		{
		}

		public string name
		{
			get{
				return _name;
			}
			set{
				_name = value;
			}
		}

		public int num
		{
			get{
				return _num;
			}
			set{
				_num = value;
			}
		}

		public int job
		{
			get{
				return _job;
			}
			set{
				_job = value;
			}
		}


		protected override bool writing(){
			writeString(name);
			// num and job are both ints, so a swap on only one side would exchange them silently.
			writeInt(num);
			writeInt(job);
			return true;
		}

		protected override bool reading(){
			name = readString();
			num = readInt();
			job = readInt();
			return true;
		}
	}
}
