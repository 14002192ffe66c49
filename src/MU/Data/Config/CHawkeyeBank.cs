/*
 * Holds one q_hawkeye_bank row: an id, a condition count, and condition and icon strings that are
 * stored as indexes read with ReadStringIdx.
 */
namespace MU.Data.Config {
	public class CHawkeyeBank : CfgBean {
		public CHawkeyeBank() {
		}

		public static string TableName = "q_hawkeye_bank";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_condition_num;
		public int q_condition_num {
			get { return _q_condition_num; }
			set { _q_condition_num = value; }
		}
		private int idx_q_condition;
		private string _q_condition;
		public string q_condition {
			get { return _q_condition == null ? GetString(idx_q_condition) : _q_condition; }
			set { _q_condition = value; }
		}
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {
			get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
			set { _q_icon = value; }
		}

		/// <summary>
		/// The two string indexes are read back to back after the ints, condition first. Swapping
		/// them would make q_condition and q_icon return each other's text.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_condition_num = readInt();
			idx_q_condition = ReadStringIdx();
			idx_q_icon = ReadStringIdx();
			return true;
		}
	};
}
