namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_fashion_wardrobe" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CFashionWardrobe : CfgBean {
		public CFashionWardrobe() {
		}

		public static string TableName = "q_fashion_wardrobe";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_fashion_exp;
		public int q_fashion_exp {
			get { return _q_fashion_exp; }
			set { _q_fashion_exp = value; }
		}
		private int _q_fashion_lv;
		public int q_fashion_lv {
			get { return _q_fashion_lv; }
			set { _q_fashion_lv = value; }
		}
		private int idx_q_wardrobe;
		private string _q_wardrobe;
		public string q_wardrobe {
			get { return _q_wardrobe == null ? GetString(idx_q_wardrobe) : _q_wardrobe; }
			set { _q_wardrobe = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_fashion_exp = readInt();
			_q_fashion_lv = readInt();
			idx_q_wardrobe = ReadStringIdx();
			return true;
		}
	}
}
