/*
 * Holds one q_bless_box record read by reading(): five int columns and four text columns. The text
 * columns are stored as string indexes and resolve through GetString on get unless a setter
 * overrides them.
 */
namespace MU.Data.Config {
	public class CBlessBox : CfgBean {
		public CBlessBox() {
		}
		public static string TableName = "q_bless_box";

		private int _q_id;
		public int q_id { 
			get {
				return _q_id;
			}
			set {
				_q_id = value;
			}
		}

		private int idx_q_name;
		private string _q_name;
		public string q_name { 
			get {
				return _q_name == null ? GetString(idx_q_name) : _q_name;
			}
			set {
				_q_name = value;
			}
		}

		private int _q_cost;
		public int q_cost { 
			get {
				return _q_cost;
			}
			set {
				_q_cost = value;
			}
		}

		private int _q_levelup_id;
		public int q_levelup_id { 
			get {
				return _q_levelup_id;
			}
			set {
				_q_levelup_id = value;
			}
		}

		private int idx_q_item;
		private string _q_item;
		public string q_item { 
			get {
				return _q_item == null ? GetString(idx_q_item) : _q_item;
			}
			set {
				_q_item = value;
			}
		}

		private int _q_bless;
		public int q_bless { 
			get {
				return _q_bless;
			}
			set {
				_q_bless = value;
			}
		}

		private int idx_q_redbag;
		private string _q_redbag;
		public string q_redbag { 
			get {
				return _q_redbag == null ? GetString(idx_q_redbag) : _q_redbag;
			}
			set {
				_q_redbag = value;
			}
		}

		/// <summary>
		/// q_gettime is a text column, so whatever it holds comes back as the string from GetString
		/// and is not parsed here.
		/// </summary>
		private int idx_q_gettime;
		private string _q_gettime;
		public string q_gettime { 
			get {
				return _q_gettime == null ? GetString(idx_q_gettime) : _q_gettime;
			}
			set {
				_q_gettime = value;
			}
		}

		private int _q_root;
		public int q_root { 
			get {
				return _q_root;
			}
			set {
				_q_root = value;
			}
		}

		/// <summary>
		/// Reads in this order: id, name index, cost, levelup_id, item index, bless, redbag index,
		/// gettime index, root. Changing the order would misassign every later column. Returns
		/// true.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_cost = readInt();
			_q_levelup_id = readInt();
			idx_q_item = ReadStringIdx();
			_q_bless = readInt();
			idx_q_redbag = ReadStringIdx();
			idx_q_gettime = ReadStringIdx();
			_q_root = readInt();
			return true;
		}
	} 
} 
