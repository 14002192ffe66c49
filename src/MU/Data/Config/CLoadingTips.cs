/*
 * Holds one row of q_loading_tips. q_tips is stored as an index and resolved through GetString on
 * each get unless a non-null value was set. The id, q_min_level, q_max_level and q_weight are
 * plain integers read directly.
 */
namespace MU.Data.Config {
	public class CLoadingTips : CfgBean {
		public CLoadingTips() {}
		public static string TableName = "q_loading_tips";
		private int _q_id;
		public int q_id{
			get{ 
				return _q_id; 
			}
			set{ 
				_q_id = value;
			}
		}
		private int idx_q_tips;
		private string _q_tips;
		public string q_tips{
			get{ 
				return _q_tips==null?GetString(idx_q_tips):_q_tips; 
			}
			set{ 
				_q_tips = value;
			}
		}
		private int _q_min_level;
		public int q_min_level{
			get{ 
				return _q_min_level; 
			}
			set{ 
				_q_min_level = value;
			}
		}
		private int _q_max_level;
		public int q_max_level{
			get{ 
				return _q_max_level; 
			}
			set{ 
				_q_max_level = value;
			}
		}
		private int _q_weight;
		public int q_weight{
			get{ 
				return _q_weight; 
			}
			set{ 
				_q_weight = value;
			}
		}
		/// <summary>
		/// Reads the string index second, between q_id and the integer columns. The return is
		/// always true.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_tips = ReadStringIdx();
			_q_min_level = readInt();
			_q_max_level = readInt();
			_q_weight = readInt();
			return true;
		}
	}
}
