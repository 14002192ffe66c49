/*
 * Holds one q_hawkeye_answer row: an id and a name. The name text is looked up by index through
 * GetString on every get, unless a non-null name has been assigned.
 */
namespace MU.Data.Config {
	public class CHawkeyeAnswer : CfgBean {
		public CHawkeyeAnswer() {
		}

		public static string TableName = "q_hawkeye_answer";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
			set { _q_name = value; }
		}

		protected override bool reading() {
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			return true;
		}
	};
}
