namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_horcrux_levup" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CHorcruxLevup : CfgBean {
		public CHorcruxLevup() {
		}

		public static string TableName = "q_horcrux_levup";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_attr;
		private string _q_attr;
		public string q_attr {
			get { return _q_attr == null ? GetString(idx_q_attr) : _q_attr; }
			set { _q_attr = value; }
		}
		private int idx_q_coin;
		private string _q_coin;
		public string q_coin {
			get { return _q_coin == null ? GetString(idx_q_coin) : _q_coin; }
			set { _q_coin = value; }
		}
		private int _q_horcruxid;
		public int q_horcruxid {
			get { return _q_horcruxid; }
			set { _q_horcruxid = value; }
		}
		private int idx_q_item;
		private string _q_item;
		public string q_item {
			get { return _q_item == null ? GetString(idx_q_item) : _q_item; }
			set { _q_item = value; }
		}
		private int _q_lev;
		public int q_lev {
			get { return _q_lev; }
			set { _q_lev = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_attr = ReadStringIdx();
			idx_q_coin = ReadStringIdx();
			_q_horcruxid = readInt();
			idx_q_item = ReadStringIdx();
			_q_lev = readInt();
			return true;
		}
	}
}
