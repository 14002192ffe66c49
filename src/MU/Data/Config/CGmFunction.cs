namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_gm_function" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CGmFunction : CfgBean {
		public CGmFunction() {
		}

		public static string TableName = "q_gm_function";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_button_function;
		private string _q_button_function;
		public string q_button_function {
			get { return _q_button_function == null ? GetString(idx_q_button_function) : _q_button_function; }
			set { _q_button_function = value; }
		}
		private int idx_q_button_name;
		private string _q_button_name;
		public string q_button_name {
			get { return _q_button_name == null ? GetString(idx_q_button_name) : _q_button_name; }
			set { _q_button_name = value; }
		}
		private int _q_page_id;
		public int q_page_id {
			get { return _q_page_id; }
			set { _q_page_id = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_button_function = ReadStringIdx();
			idx_q_button_name = ReadStringIdx();
			_q_page_id = readInt();
			return true;
		}
	}
}
