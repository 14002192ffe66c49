/*
 * Maps one event-sound row: an integer id, three sound id columns and a move-frame column held as
 * string indexes, and integer event type and vocation columns. reading() fills the fields in
 * column order. The string properties resolve their indexes through GetString on each get unless a
 * setter has stored a non-null override.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_eventsound" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CEventsound : CfgBean {
		public CEventsound() {
		}

		public static string TableName = "q_eventsound";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_EventSoundID_common;
		private string _q_EventSoundID_common;
		/// <summary>
		/// The three sound id properties share this pattern: a null backing field means the value
		/// comes from the table, so setting null restores the table value.
		/// </summary>
		public string q_EventSoundID_common {
			get { return _q_EventSoundID_common == null ? GetString(idx_q_EventSoundID_common) : _q_EventSoundID_common; }
			set { _q_EventSoundID_common = value; }
		}
		private int idx_q_EventSoundID_horse;
		private string _q_EventSoundID_horse;
		public string q_EventSoundID_horse {
			get { return _q_EventSoundID_horse == null ? GetString(idx_q_EventSoundID_horse) : _q_EventSoundID_horse; }
			set { _q_EventSoundID_horse = value; }
		}
		private int idx_q_EventSoundID_role;
		private string _q_EventSoundID_role;
		public string q_EventSoundID_role {
			get { return _q_EventSoundID_role == null ? GetString(idx_q_EventSoundID_role) : _q_EventSoundID_role; }
			set { _q_EventSoundID_role = value; }
		}
		private int _q_EventType;
		public int q_EventType {
			get { return _q_EventType; }
			set { _q_EventType = value; }
		}
		private int idx_q_moveframe;
		private string _q_moveframe;
		public string q_moveframe {
			get { return _q_moveframe == null ? GetString(idx_q_moveframe) : _q_moveframe; }
			set { _q_moveframe = value; }
		}
		private int _q_vocation;
		public int q_vocation {
			get { return _q_vocation; }
			set { _q_vocation = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// This order fixes which column lands in which field; the three sound id indexes are
			// read back to back, right after the id.
			_q_id = readInt();
			idx_q_EventSoundID_common = ReadStringIdx();
			idx_q_EventSoundID_horse = ReadStringIdx();
			idx_q_EventSoundID_role = ReadStringIdx();
			_q_EventType = readInt();
			idx_q_moveframe = ReadStringIdx();
			_q_vocation = readInt();
			return true;
		}
	}
}
