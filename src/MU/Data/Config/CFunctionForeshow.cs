/*
 * Maps one function-foreshow row. The integer id, type and key columns are stored directly. Two
 * icon columns and three text columns are kept as string indexes, which the properties resolve
 * through GetString on each read unless overridden by a non-null assignment.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_function_foreshow" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CFunctionForeshow : CfgBean {
		public CFunctionForeshow() {
		}

		public static string TableName = "q_function_foreshow";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_type;
		public int q_type {
			get { return _q_type; }
			set { _q_type = value; }
		}
		private int idx_q_common_icon;
		private string _q_common_icon;
		public string q_common_icon {
			get { return _q_common_icon == null ? GetString(idx_q_common_icon) : _q_common_icon; }
			set { _q_common_icon = value; }
		}
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {
			get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
			set { _q_icon = value; }
		}
		/// <summary>
		/// q_key sits between the icon indexes and the text indexes in column order, and reading()
		/// must reproduce that position.
		/// </summary>
		private int _q_key;
		public int q_key {
			get { return _q_key; }
			set { _q_key = value; }
		}
		private int idx_q_mainui_word;
		private string _q_mainui_word;
		public string q_mainui_word {
			get { return _q_mainui_word == null ? GetString(idx_q_mainui_word) : _q_mainui_word; }
			set { _q_mainui_word = value; }
		}
		private int idx_q_tips;
		private string _q_tips;
		public string q_tips {
			get { return _q_tips == null ? GetString(idx_q_tips) : _q_tips; }
			set { _q_tips = value; }
		}
		private int idx_q_word;
		private string _q_word;
		public string q_word {
			get { return _q_word == null ? GetString(idx_q_word) : _q_word; }
			set { _q_word = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// Eight reads in column order; any mismatch with the table layout misassigns every
			// field after it.
			_q_id = readInt();
			_q_type = readInt();
			idx_q_common_icon = ReadStringIdx();
			idx_q_icon = ReadStringIdx();
			_q_key = readInt();
			idx_q_mainui_word = ReadStringIdx();
			idx_q_tips = ReadStringIdx();
			idx_q_word = ReadStringIdx();
			return true;
		}
	}
}
