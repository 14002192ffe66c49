namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_ladder_task" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CLadderTask : CfgBean {
		public CLadderTask() {
		}

		public static string TableName = "q_ladder_task";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_des;
		private string _q_des;
		public string q_des {
			get { return _q_des == null ? GetString(idx_q_des) : _q_des; }
			set { _q_des = value; }
		}
		private int idx_q_reward;
		private string _q_reward;
		public string q_reward {
			get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
			set { _q_reward = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_des = ReadStringIdx();
			idx_q_reward = ReadStringIdx();
			return true;
		}
	}
}
