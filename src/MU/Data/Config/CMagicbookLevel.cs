namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_magicbook_level" table. The first column (level) is the key the table is read by.
	/// </summary>
	public class CMagicbookLevel : CfgBean {
		public CMagicbookLevel() {
		}

		public static string TableName = "q_magicbook_level";

		private int _level;
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		private int idx_attributes_str;
		private string _attributes_str;
		public string attributes_str {
			get { return _attributes_str == null ? GetString(idx_attributes_str) : _attributes_str; }
			set { _attributes_str = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_level = readInt();
			idx_attributes_str = ReadStringIdx();
			return true;
		}
	}
}
