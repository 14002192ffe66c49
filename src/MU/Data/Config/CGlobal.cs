/*
 * Holds one q_global row: an id with an int value and a string value, read as two ints and a
 * string index.
 */
namespace MU.Data.Config {
	public class CGlobal : CfgBean {
		public CGlobal() {
		}

		public static string TableName = "q_global";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_int_value;
		public int q_int_value {
			get { return _q_int_value; }
			set { _q_int_value = value; }
		}
		private int idx_q_string_value;
		private string _q_string_value;
		public string q_string_value {
			// Returns the assigned string if one was set; otherwise it calls GetString with the
			// index stored by reading(). Assigning null makes the lookup apply again.
			get { return _q_string_value == null ? GetString(idx_q_string_value) : _q_string_value; }
			set { _q_string_value = value; }
		}

		protected override bool reading() {
			_q_id = readInt();
			_q_int_value = readInt();
			idx_q_string_value = ReadStringIdx();
			return true;
		}
	};
}
