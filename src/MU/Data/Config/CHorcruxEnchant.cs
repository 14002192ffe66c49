namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_horcrux_enchant" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CHorcruxEnchant : CfgBean {
		public CHorcruxEnchant() {
		}

		public static string TableName = "q_horcrux_enchant";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_horcruxid;
		public int q_horcruxid {
			get { return _q_horcruxid; }
			set { _q_horcruxid = value; }
		}
		private int _q_polishid;
		public int q_polishid {
			get { return _q_polishid; }
			set { _q_polishid = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_horcruxid = readInt();
			_q_polishid = readInt();
			return true;
		}
	}
}
