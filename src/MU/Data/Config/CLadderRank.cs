/*
 * Holds one row of q_ladder_rank: integer q_id, q_rank_min and q_rank_max, plus q_name stored as
 * an index that GetString resolves on each get unless overridden.
 */
namespace MU.Data.Config {
	public class CLadderRank : CfgBean {
		public CLadderRank() {}
		public static string TableName = "q_ladder_rank";
		private int _q_id;
		public int q_id{
			get{ 
				return _q_id; 
			}
			set{ 
				_q_id = value;
			}
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name{
			get{ 
				return _q_name==null?GetString(idx_q_name):_q_name; 
			}
			set{ 
				_q_name = value;
			}
		}
		private int _q_rank_min;
		public int q_rank_min{
			get{ 
				return _q_rank_min; 
			}
			set{ 
				_q_rank_min = value;
			}
		}
		private int _q_rank_max;
		public int q_rank_max{
			get{ 
				return _q_rank_max; 
			}
			set{ 
				_q_rank_max = value;
			}
		}
		/// <summary>
		/// The name index sits second, between the id and the two rank bounds, so it must be read
		/// in that slot.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_rank_min = readInt();
			_q_rank_max = readInt();
			return true;
		}
	}
}
