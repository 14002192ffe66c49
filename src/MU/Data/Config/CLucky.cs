/*
 * Holds one row of q_lucky. Five integer columns are stored directly, and q_prize is kept as an
 * index that its getter resolves through GetString unless a non-null override was assigned.
 */
namespace MU.Data.Config {
	public class CLucky : CfgBean {
		public CLucky() {}
		public static string TableName = "q_lucky";
		private int _q_id;
		public int q_id{
			get{ 
				return _q_id; 
			}
			set{ 
				_q_id = value;
			}
		}
		private int _q_type;
		public int q_type{
			get{ 
				return _q_type; 
			}
			set{ 
				_q_type = value;
			}
		}
		private int _q_draw_number;
		public int q_draw_number{
			get{ 
				return _q_draw_number; 
			}
			set{ 
				_q_draw_number = value;
			}
		}
		private int _q_lucky_number;
		public int q_lucky_number{
			get{ 
				return _q_lucky_number; 
			}
			set{ 
				_q_lucky_number = value;
			}
		}
		private int _q_probability;
		public int q_probability{
			get{ 
				return _q_probability; 
			}
			set{ 
				_q_probability = value;
			}
		}
		private int idx_q_prize;
		private string _q_prize;
		public string q_prize{
			get{ 
				return _q_prize==null?GetString(idx_q_prize):_q_prize; 
			}
			set{ 
				_q_prize = value;
			}
		}
		/// <summary>
		/// Reads the five integers in their stored order and then the q_prize index last; returns
		/// true without validating any value.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_type = readInt();
			_q_draw_number = readInt();
			_q_lucky_number = readInt();
			_q_probability = readInt();
			idx_q_prize = ReadStringIdx();
			return true;
		}
	}
}
