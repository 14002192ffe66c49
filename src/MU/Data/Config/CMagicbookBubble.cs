namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_magicbook_bubble" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CMagicbookBubble : CfgBean {
		public CMagicbookBubble() {
		}

		public static string TableName = "q_magicbook_bubble";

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
		private int _q_delaytime;
		public int q_delaytime {
			get { return _q_delaytime; }
			set { _q_delaytime = value; }
		}
		private int idx_q_dialog;
		private string _q_dialog;
		public string q_dialog {
			get { return _q_dialog == null ? GetString(idx_q_dialog) : _q_dialog; }
			set { _q_dialog = value; }
		}
		private int idx_q_dialog_occasion;
		private string _q_dialog_occasion;
		public string q_dialog_occasion {
			get { return _q_dialog_occasion == null ? GetString(idx_q_dialog_occasion) : _q_dialog_occasion; }
			set { _q_dialog_occasion = value; }
		}
		private int _q_occasion_time;
		public int q_occasion_time {
			get { return _q_occasion_time; }
			set { _q_occasion_time = value; }
		}
		private int _q_value;
		public int q_value {
			get { return _q_value; }
			set { _q_value = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_type = readInt();
			_q_delaytime = readInt();
			idx_q_dialog = ReadStringIdx();
			idx_q_dialog_occasion = ReadStringIdx();
			_q_occasion_time = readInt();
			_q_value = readInt();
			return true;
		}
	}
}
