/*
 * Holds one row of q_lottery_show. Two integers come first, then the q_limit string index, an
 * integer, and four more string indexes. Each string property returns GetString for its stored
 * index unless a setter assigned a non-null value, which then wins until null is assigned again.
 */
namespace MU.Data.Config {
	public class CLotteryShow : CfgBean {
		public CLotteryShow() {}
		public static string TableName = "q_lottery_show";
		private int _q_lottery_id;
		public int q_lottery_id{
			get{ 
				return _q_lottery_id; 
			}
			set{ 
				_q_lottery_id = value;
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
		private int idx_q_limit;
		private string _q_limit;
		public string q_limit{
			get{ 
				return _q_limit==null?GetString(idx_q_limit):_q_limit; 
			}
			set{ 
				_q_limit = value;
			}
		}
		private int _q_poision;
		public int q_poision{
			get{ 
				return _q_poision; 
			}
			set{ 
				_q_poision = value;
			}
		}
		private int idx_q_show_effect;
		private string _q_show_effect;
		public string q_show_effect{
			get{ 
				return _q_show_effect==null?GetString(idx_q_show_effect):_q_show_effect; 
			}
			set{ 
				_q_show_effect = value;
			}
		}
		/// <summary>
		/// Like every string column here, the name is held only as an index until read.
		/// </summary>
		private int idx_lottery_item_name;
		private string _lottery_item_name;
		public string lottery_item_name{
			get{ 
				return _lottery_item_name==null?GetString(idx_lottery_item_name):_lottery_item_name; 
			}
			set{ 
				_lottery_item_name = value;
			}
		}
		/// <summary>
		/// lottery_item_id is a string column, read with ReadStringIdx rather than readInt, so its
		/// getter returns text.
		/// </summary>
		private int idx_lottery_item_id;
		private string _lottery_item_id;
		public string lottery_item_id{
			get{ 
				return _lottery_item_id==null?GetString(idx_lottery_item_id):_lottery_item_id; 
			}
			set{ 
				_lottery_item_id = value;
			}
		}
		private int idx_q_item_inside;
		private string _q_item_inside;
		public string q_item_inside{
			get{ 
				return _q_item_inside==null?GetString(idx_q_item_inside):_q_item_inside; 
			}
			set{ 
				_q_item_inside = value;
			}
		}
		/// <summary>
		/// Eight columns are read in this order: two integers, a string index, an integer, then
		/// four string indexes. Swapping two lines would put an index into an integer field or the
		/// reverse without any error from this method, which always returns true.
		/// </summary>
		protected override bool reading() {
			_q_lottery_id = readInt();
			_q_type = readInt();
			idx_q_limit = ReadStringIdx();
			_q_poision = readInt();
			idx_q_show_effect = ReadStringIdx();
			idx_lottery_item_name = ReadStringIdx();
			idx_lottery_item_id = ReadStringIdx();
			idx_q_item_inside = ReadStringIdx();
			return true;
		}
	}
}
