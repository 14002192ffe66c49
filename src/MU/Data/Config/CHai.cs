namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_hai" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CHai : CfgBean {
		public CHai() {
		}

		public static string TableName = "q_hai";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_hai_unlimited;
		public int q_hai_unlimited {
			get { return _q_hai_unlimited; }
			set { _q_hai_unlimited = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_hai_unlimited = readInt();
			return true;
		}
	}
}
