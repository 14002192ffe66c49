/*
 * Holds one horse skill config row. reading() stores the int columns directly and keeps each of
 * the six string columns as a string-table index. The getters resolve that index with GetString
 * unless a setter has supplied text. The reads in reading() follow the column order of the data
 * exactly.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_horse_skill" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CHorseSkill : CfgBean {
		public CHorseSkill() {
		}

		public static string TableName = "q_horse_skill";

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
		private int _q_type;
		public int q_type {
			get { return _q_type; }
			set { _q_type = value; }
		}
		private int _q_level;
		public int q_level {
			get { return _q_level; }
			set { _q_level = value; }
		}
		private int _q_cd;
		public int q_cd {
			get { return _q_cd; }
			set { _q_cd = value; }
		}
		private int idx_q_desc;
		private string _q_desc;
		public string q_desc {
			get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
			set { _q_desc = value; }
		}
		private int idx_q_icon_id;
		private string _q_icon_id;
		public string q_icon_id {
			get { return _q_icon_id == null ? GetString(idx_q_icon_id) : _q_icon_id; }
			set { _q_icon_id = value; }
		}
		private int idx_q_item;
		private string _q_item;
		public string q_item {
			get { return _q_item == null ? GetString(idx_q_item) : _q_item; }
			set { _q_item = value; }
		}
		/// <summary>
		/// Stays 0 until reading() runs. The getter uses it only while _q_need_level is null.
		/// </summary>
		private int idx_q_need_level;
		private string _q_need_level;
		/// <summary>"layer_level" the skill opens at, e.g. "2_5" (CHorseSkillConfigDB and CBaseHorseSkill split it).</summary>
		public string q_need_level {
			// A non-null string set here overrides the table text for this row object only.
			// Assigning null falls back to GetString(idx_q_need_level) on the next get.
			get { return _q_need_level == null ? GetString(idx_q_need_level) : _q_need_level; }
			set { _q_need_level = value; }
		}
		private int idx_q_skill_des;
		private string _q_skill_des;
		public string q_skill_des {
			get { return _q_skill_des == null ? GetString(idx_q_skill_des) : _q_skill_des; }
			set { _q_skill_des = value; }
		}
		private int _q_skill_id;
		public int q_skill_id {
			get { return _q_skill_id; }
			set { _q_skill_id = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// q_id is read first because it is the first column. The ten reads after it must keep
			// this sequence, or each later field takes a neighbour's value.
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_type = readInt();
			_q_level = readInt();
			_q_cd = readInt();
			idx_q_desc = ReadStringIdx();
			idx_q_icon_id = ReadStringIdx();
			idx_q_item = ReadStringIdx();
			idx_q_need_level = ReadStringIdx();
			idx_q_skill_des = ReadStringIdx();
			_q_skill_id = readInt();
			// Returns true unconditionally.
			return true;
		}
	}
}
