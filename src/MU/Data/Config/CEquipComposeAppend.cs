namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_equip_compose_append" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CEquipComposeAppend : CfgBean {
		public CEquipComposeAppend() {
		}

		public static string TableName = "q_equip_compose_append";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _compose_id;
		public int compose_id {
			get { return _compose_id; }
			set { _compose_id = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_compose_id = readInt();
			return true;
		}
	}
}
