namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_magician_ativity" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CMagicianAtivity : CfgBean {
		public CMagicianAtivity() {
		}

		public static string TableName = "q_magician_ativity";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_num_limit;
		public int q_num_limit {
			get { return _q_num_limit; }
			set { _q_num_limit = value; }
		}
		private int _q_order;
		public int q_order {
			get { return _q_order; }
			set { _q_order = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_num_limit = readInt();
			_q_order = readInt();
			return true;
		}
	}
}
