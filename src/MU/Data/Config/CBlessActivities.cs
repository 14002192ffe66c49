/*
 * Holds one q_bless_activities record, filled by reading() from the CfgBean stream. Integer
 * columns are kept as values. The four text columns keep a string index and resolve through
 * GetString on each get unless a non-null override has been set.
 */
namespace MU.Data.Config {
	public class CBlessActivities : CfgBean {
		public CBlessActivities() {
		}
		public static string TableName = "q_bless_activities";

		private int _q_id;
		public int q_id { 
			get {
				return _q_id;
			}
			set {
				_q_id = value;
			}
		}

		private int _q_type;
		public int q_type { 
			get {
				return _q_type;
			}
			set {
				_q_type = value;
			}
		}

		private int idx_q_function;
		private string _q_function;
		public string q_function { 
			get {
				return _q_function == null ? GetString(idx_q_function) : _q_function;
			}
			set {
				_q_function = value;
			}
		}

		private int _q_value;
		public int q_value { 
			get {
				return _q_value;
			}
			set {
				_q_value = value;
			}
		}

		private int idx_q_icon;
		private string _q_icon;
		public string q_icon { 
			get {
				return _q_icon == null ? GetString(idx_q_icon) : _q_icon;
			}
			set {
				_q_icon = value;
			}
		}

		private int _q_getbless;
		public int q_getbless { 
			get {
				return _q_getbless;
			}
			set {
				_q_getbless = value;
			}
		}

		private int _q_num;
		public int q_num { 
			get {
				return _q_num;
			}
			set {
				_q_num = value;
			}
		}

		private int idx_q_ui;
		private string _q_ui;
		public string q_ui { 
			get {
				return _q_ui == null ? GetString(idx_q_ui) : _q_ui;
			}
			set {
				_q_ui = value;
			}
		}

		private int idx_q_open_ui_welfarehall;
		private string _q_open_ui_welfarehall;
		public string q_open_ui_welfarehall { 
			get {
				return _q_open_ui_welfarehall == null ? GetString(idx_q_open_ui_welfarehall) : _q_open_ui_welfarehall;
			}
			set {
				_q_open_ui_welfarehall = value;
			}
		}

		/// <summary>
		/// q_ui_type and q_ui_function are ints, unlike the string q_ui and q_function. They are
		/// therefore read with readInt, not ReadStringIdx.
		/// </summary>
		private int _q_ui_type;
		public int q_ui_type { 
			get {
				return _q_ui_type;
			}
			set {
				_q_ui_type = value;
			}
		}

		private int _q_ui_function;
		public int q_ui_function { 
			get {
				return _q_ui_function;
			}
			set {
				_q_ui_function = value;
			}
		}

		/// <summary>
		/// Reads an int, an int, a string index, an int, a string index, two ints, two string
		/// indexes, then two ints. This alternation must follow the record layout, as every call
		/// advances the stream by one value. Returns true.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_type = readInt();
			idx_q_function = ReadStringIdx();
			_q_value = readInt();
			idx_q_icon = ReadStringIdx();
			_q_getbless = readInt();
			_q_num = readInt();
			idx_q_ui = ReadStringIdx();
			idx_q_open_ui_welfarehall = ReadStringIdx();
			_q_ui_type = readInt();
			_q_ui_function = readInt();
			return true;
		}
	} 
} 
