namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_gem" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CGem : CfgBean {
		public CGem() {
		}

		public static string TableName = "q_gem";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_level;
		public int q_level {
			get { return _q_level; }
			set { _q_level = value; }
		}
		private int _q_score;
		public int q_score {
			get { return _q_score; }
			set { _q_score = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_level = readInt();
			_q_score = readInt();
			return true;
		}
	}
}
