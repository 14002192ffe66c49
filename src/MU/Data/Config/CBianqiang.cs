/*
 * Holds one record of the q_bianqiang table, loaded by reading() from the CfgBean stream. Integer
 * columns are stored as values. Each text column is stored only as an index, and its getter calls
 * GetString with that index on every get until a setter stores a non-null string. Setting a
 * property back to null makes the getter fall back to GetString again.
 */
namespace MU.Data.Config {
	public class CBianqiang : CfgBean {
		public CBianqiang() {
		}
		/// <summary>
		/// This is a plain public static field rather than const or readonly, so one assignment
		/// anywhere changes it for every instance and every reader.
		/// </summary>
		public static string TableName = "q_bianqiang";

		private int _q_key;
		public int q_key { 
			get {
				return _q_key;
			}
			set {
				_q_key = value;
			}
		}

		private int _q_id;
		public int q_id { 
			get {
				return _q_id;
			}
			set {
				_q_id = value;
			}
		}

		private int _q_tab;
		public int q_tab { 
			get {
				return _q_tab;
			}
			set {
				_q_tab = value;
			}
		}

		private int _q_order;
		public int q_order { 
			get {
				return _q_order;
			}
			set {
				_q_order = value;
			}
		}

		/// <summary>
		/// idx_q_level keeps the index set in reading(). _q_level stays null unless assigned, and
		/// that null test is what picks between the override and the GetString lookup.
		/// </summary>
		private int idx_q_level;
		private string _q_level;
		public string q_level { 
			get {
				return _q_level == null ? GetString(idx_q_level) : _q_level;
			}
			set {
				_q_level = value;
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

		private int idx_q_icon_txt;
		private string _q_icon_txt;
		public string q_icon_txt { 
			get {
				return _q_icon_txt == null ? GetString(idx_q_icon_txt) : _q_icon_txt;
			}
			set {
				_q_icon_txt = value;
			}
		}

		private int idx_q_localization1;
		private string _q_localization1;
		public string q_localization1 { 
			get {
				return _q_localization1 == null ? GetString(idx_q_localization1) : _q_localization1;
			}
			set {
				_q_localization1 = value;
			}
		}

		private int idx_q_condition;
		private string _q_condition;
		public string q_condition { 
			get {
				return _q_condition == null ? GetString(idx_q_condition) : _q_condition;
			}
			set {
				_q_condition = value;
			}
		}

		private int _q_progress_bar;
		public int q_progress_bar { 
			get {
				return _q_progress_bar;
			}
			set {
				_q_progress_bar = value;
			}
		}

		private int idx_q_localization2;
		private string _q_localization2;
		public string q_localization2 { 
			get {
				return _q_localization2 == null ? GetString(idx_q_localization2) : _q_localization2;
			}
			set {
				_q_localization2 = value;
			}
		}

		private int idx_q_openui;
		private string _q_openui;
		public string q_openui { 
			get {
				return _q_openui == null ? GetString(idx_q_openui) : _q_openui;
			}
			set {
				_q_openui = value;
			}
		}

		private int idx_q_bottom;
		private string _q_bottom;
		public string q_bottom { 
			get {
				return _q_bottom == null ? GetString(idx_q_bottom) : _q_bottom;
			}
			set {
				_q_bottom = value;
			}
		}

		private int idx_q_accress_ui;
		private string _q_accress_ui;
		public string q_accress_ui { 
			get {
				return _q_accress_ui == null ? GetString(idx_q_accress_ui) : _q_accress_ui;
			}
			set {
				_q_accress_ui = value;
			}
		}

		/// <summary>
		/// Reads in stream order: four ints, five string indexes, one int, then four string
		/// indexes. Each call takes the next value from the stream, so the sequence must match the
		/// record layout exactly; moving or dropping one call shifts every later field. Always
		/// returns true.
		/// </summary>
		protected override bool reading() {
			_q_key = readInt();
			_q_id = readInt();
			_q_tab = readInt();
			_q_order = readInt();
			idx_q_level = ReadStringIdx();
			idx_q_icon = ReadStringIdx();
			idx_q_icon_txt = ReadStringIdx();
			idx_q_localization1 = ReadStringIdx();
			idx_q_condition = ReadStringIdx();
			// q_progress_bar sits between the string columns in the record, so it is read here
			// rather than with the leading ints.
			_q_progress_bar = readInt();
			idx_q_localization2 = ReadStringIdx();
			idx_q_openui = ReadStringIdx();
			idx_q_bottom = ReadStringIdx();
			idx_q_accress_ui = ReadStringIdx();
			return true;
		}
	} 
} 
