/*
 * Holds one row of q_ladder_season_awards. Five integer columns are stored directly. The three
 * string columns q_value, q_name and q_awards keep only indexes, resolved through GetString on
 * each get unless a setter supplied a non-null value.
 */
namespace MU.Data.Config {
	public class CLadderSeasonAwards : CfgBean {
		public CLadderSeasonAwards() {}
		public static string TableName = "q_ladder_season_awards";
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
		private int _q_type;
		public int q_type{
			get{ 
				return _q_type; 
			}
			set{ 
				_q_type = value;
			}
		}
		private int idx_q_value;
		private string _q_value;
		public string q_value{
			get{ 
				return _q_value==null?GetString(idx_q_value):_q_value; 
			}
			set{ 
				_q_value = value;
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
		private int _q_ring_id;
		public int q_ring_id{
			get{ 
				return _q_ring_id; 
			}
			set{ 
				_q_ring_id = value;
			}
		}
		private int _q_ring_attr_id;
		public int q_ring_attr_id{
			get{ 
				return _q_ring_attr_id; 
			}
			set{ 
				_q_ring_attr_id = value;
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
		/// Reads eight columns in this order: three integers, two string indexes, two integers,
		/// then one more string index. A field out of place shifts all later columns, and the
		/// method returns true without checking the values.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_season_id = readInt();
			_q_type = readInt();
			idx_q_value = ReadStringIdx();
			idx_q_name = ReadStringIdx();
			_q_ring_id = readInt();
			_q_ring_attr_id = readInt();
			idx_q_awards = ReadStringIdx();
			return true;
		}
	}
}
