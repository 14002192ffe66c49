namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_fetish" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CFetish : CfgBean {
		public CFetish() {
		}

		public static string TableName = "q_fetish";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_culture;
		public int q_culture {
			get { return _q_culture; }
			set { _q_culture = value; }
		}
		private int _q_kind;
		public int q_kind {
			get { return _q_kind; }
			set { _q_kind = value; }
		}
		private int _q_lv;
		public int q_lv {
			get { return _q_lv; }
			set { _q_lv = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_culture = readInt();
			_q_kind = readInt();
			_q_lv = readInt();
			return true;
		}
	}
}
