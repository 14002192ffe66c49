namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_item_add_attribute" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CItemAddAttribute : CfgBean {
		public CItemAddAttribute() {
		}

		public static string TableName = "q_item_add_attribute";

		private int idx_q_id;
		private string _q_id;
		public string q_id {
			get { return _q_id == null ? GetString(idx_q_id) : _q_id; }
			set { _q_id = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			idx_q_id = ReadStringIdx();
			return true;
		}
	}
}
