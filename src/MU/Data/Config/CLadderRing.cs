namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_ladder_ring" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CLadderRing : CfgBean {
		public CLadderRing() {
		}

		public static string TableName = "q_ladder_ring";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_fight;
		public int q_fight {
			get { return _q_fight; }
			set { _q_fight = value; }
		}
		private int _q_quality;
		public int q_quality {
			get { return _q_quality; }
			set { _q_quality = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_fight = readInt();
			_q_quality = readInt();
			return true;
		}
	}
}
