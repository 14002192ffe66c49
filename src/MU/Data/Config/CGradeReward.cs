/*
 * Holds one q_grade_reward row keyed by grade, with a reward string, a maximum count and a notice
 * int.
 */
namespace MU.Data.Config {
	public class CGradeReward : CfgBean {
		public CGradeReward() {
		}

		public static string TableName = "q_grade_reward";

		private int _q_grade;
		public int q_grade {
			get { return _q_grade; }
			set { _q_grade = value; }
		}
		private int idx_q_reward;
		private string _q_reward;
		public string q_reward {
			get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
			set { _q_reward = value; }
		}
		private int _q_max_num;
		public int q_max_num {
			get { return _q_max_num; }
			set { _q_max_num = value; }
		}
		private int _q_notice;
		public int q_notice {
			get { return _q_notice; }
			set { _q_notice = value; }
		}

		/// <summary>
		/// The read order is int, string index, int, int. Only the reward's index is read here;
		/// q_reward resolves it through GetString when accessed.
		/// </summary>
		protected override bool reading() {
			_q_grade = readInt();
			idx_q_reward = ReadStringIdx();
			_q_max_num = readInt();
			_q_notice = readInt();
			return true;
		}
	};
}
