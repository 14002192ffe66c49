namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_first_charge" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CFirstCharge : CfgBean {
		public CFirstCharge() {
		}

		public static string TableName = "q_first_charge";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_diamonds;
		public int q_diamonds {
			get { return _q_diamonds; }
			set { _q_diamonds = value; }
		}
		private int _q_display;
		public int q_display {
			get { return _q_display; }
			set { _q_display = value; }
		}
		private int idx_q_pay;
		private string _q_pay;
		public string q_pay {
			get { return _q_pay == null ? GetString(idx_q_pay) : _q_pay; }
			set { _q_pay = value; }
		}
		private int idx_q_product_ID;
		private string _q_product_ID;
		public string q_product_ID {
			get { return _q_product_ID == null ? GetString(idx_q_product_ID) : _q_product_ID; }
			set { _q_product_ID = value; }
		}
		private int idx_q_product_name;
		private string _q_product_name;
		public string q_product_name {
			get { return _q_product_name == null ? GetString(idx_q_product_name) : _q_product_name; }
			set { _q_product_name = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_diamonds = readInt();
			_q_display = readInt();
			idx_q_pay = ReadStringIdx();
			idx_q_product_ID = ReadStringIdx();
			idx_q_product_name = ReadStringIdx();
			return true;
		}
	}
}
