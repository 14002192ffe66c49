namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_hold_event" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CHoldEvent : CfgBean {
		public CHoldEvent() {
		}

		public static string TableName = "q_hold_event";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			return true;
		}
	}
}
