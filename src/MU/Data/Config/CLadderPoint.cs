/*
 * Holds one row of q_ladder_point. Three integer columns are read directly, and q_awards is kept
 * as an index that its getter resolves through GetString unless a non-null value was assigned.
 */
namespace MU.Data.Config {
	public class CLadderPoint : CfgBean {
		public CLadderPoint() {}
		public static string TableName = "q_ladder_point";
		private int _q_id;
		public int q_id{
			get{ 
				return _q_id; 
			}
			set{ 
				_q_id = value;
			}
		}
		private int _q_season_id;
		public int q_season_id{
			get{ 
				return _q_season_id; 
			}
			set{ 
				_q_season_id = value;
			}
		}
		private int _q_season_point;
		public int q_season_point{
			get{ 
				return _q_season_point; 
			}
			set{ 
				_q_season_point = value;
			}
		}
		private int idx_q_awards;
		private string _q_awards;
		public string q_awards{
			get{ 
				return _q_awards==null?GetString(idx_q_awards):_q_awards; 
			}
			set{ 
				_q_awards = value;
			}
		}
		/// <summary>
		/// Reads q_id, q_season_id and q_season_point, then the q_awards index; this order must
		/// match the stored row.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_season_id = readInt();
			_q_season_point = readInt();
			idx_q_awards = ReadStringIdx();
			return true;
		}
	}
}
