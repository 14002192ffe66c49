/*
 * Holds one row of q_ladderconfig: an integer id, an integer value, and a string value kept as an
 * index that its getter resolves through GetString unless overridden.
 */
namespace MU.Data.Config {
	public class CLadderconfig : CfgBean {
		public CLadderconfig() {}
		public static string TableName = "q_ladderconfig";
		private int _q_id;
		public int q_id{
			get{ 
				return _q_id; 
			}
			set{ 
				_q_id = value;
			}
		}
		private int _q_int_value;
		public int q_int_value{
			get{ 
				return _q_int_value; 
			}
			set{ 
				_q_int_value = value;
			}
		}
		private int idx_q_string_value;
		private string _q_string_value;
		public string q_string_value{
			get{ 
				return _q_string_value==null?GetString(idx_q_string_value):_q_string_value; 
			}
			set{ 
				_q_string_value = value;
			}
		}
		/// <summary>
		/// Reads the id, the integer value and then the string index, in that stored order.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_int_value = readInt();
			idx_q_string_value = ReadStringIdx();
			return true;
		}
	}
}
