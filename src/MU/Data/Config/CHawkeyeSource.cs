/*
 * Holds one q_hawkeye_source row: an id, an icon resolved through GetString from its index, and a
 * scale int.
 */
namespace MU.Data.Config {
	public class CHawkeyeSource : CfgBean {
		public CHawkeyeSource() {
		}

		public static string TableName = "q_hawkeye_source";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {
			get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
			set { _q_icon = value; }
		}
		private int _q_scale;
		public int q_scale {
			get { return _q_scale; }
			set { _q_scale = value; }
		}

		/// <summary>
		/// The icon index sits between the two ints in the stream, so q_scale only gets the right
		/// value if the index is read first.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_icon = ReadStringIdx();
			_q_scale = readInt();
			return true;
		}
	};
}
