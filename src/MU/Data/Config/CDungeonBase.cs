/*
 * Holds one row of q_dungeon_base as filled by reading(). Int columns are stored as values. Each
 * string column keeps only a string-table index plus a backing field that stays null unless a
 * setter assigns it. The getter of a string property resolves the index through GetString each
 * time it is read, unless its backing field has been set, so setters override the table text for
 * that row.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_dungeon_base" table. The first column (q_dungeonid) is the key the table is read by.
	/// </summary>
	public class CDungeonBase : CfgBean {
		public CDungeonBase() {
		}

		/// <summary>
		/// CDungeonConfigDB passes this name to ReadTable to load the rows into its dictionary
		/// keyed by q_dungeonid.
		/// </summary>
		public static string TableName = "q_dungeon_base";

		private int _q_dungeonid;
		public int q_dungeonid {
			get { return _q_dungeonid; }
			set { _q_dungeonid = value; }
		}
		/// <summary>
		/// Every string column follows this pattern: an index from ReadStringIdx plus a backing
		/// string that stays null until a setter assigns it.
		/// </summary>
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			// There is no cache: while _q_name is null, each read calls GetString again with the
			// stored index.
			get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
			// A non-null value hides the table text from then on; assigning null brings the
			// GetString fallback back.
			set { _q_name = value; }
		}
		private int _q_type;
		public int q_type {
			get { return _q_type; }
			set { _q_type = value; }
		}
		private int _q_group;
		public int q_group {
			get { return _q_group; }
			set { _q_group = value; }
		}
		private int _q_map_id;
		public int q_map_id {
			get { return _q_map_id; }
			set { _q_map_id = value; }
		}
		private int _q_level_min;
		public int q_level_min {
			get { return _q_level_min; }
			set { _q_level_min = value; }
		}
		private int _q_level_max;
		public int q_level_max {
			get { return _q_level_max; }
			set { _q_level_max = value; }
		}
		/// <summary>
		/// Same index and override rule as q_name; the condition text itself is kept as raw table
		/// text.
		/// </summary>
		private int idx_q_addit_condition;
		private string _q_addit_condition;
		public string q_addit_condition {
			get { return _q_addit_condition == null ? GetString(idx_q_addit_condition) : _q_addit_condition; }
			set { _q_addit_condition = value; }
		}
		private int _q_alive_time;
		public int q_alive_time {
			get { return _q_alive_time; }
			set { _q_alive_time = value; }
		}
		private int idx_q_complete;
		private string _q_complete;
		public string q_complete {
			get { return _q_complete == null ? GetString(idx_q_complete) : _q_complete; }
			set { _q_complete = value; }
		}
		private int idx_q_complete_describe;
		private string _q_complete_describe;
		public string q_complete_describe {
			get { return _q_complete_describe == null ? GetString(idx_q_complete_describe) : _q_complete_describe; }
			set { _q_complete_describe = value; }
		}
		private int idx_q_complete_target;
		private string _q_complete_target;
		public string q_complete_target {
			get { return _q_complete_target == null ? GetString(idx_q_complete_target) : _q_complete_target; }
			set { _q_complete_target = value; }
		}
		private int idx_q_desc;
		private string _q_desc;
		public string q_desc {
			get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
			set { _q_desc = value; }
		}
		private int _q_encourage;
		public int q_encourage {
			get { return _q_encourage; }
			set { _q_encourage = value; }
		}
		private int idx_q_encourage_num;
		private string _q_encourage_num;
		public string q_encourage_num {
			get { return _q_encourage_num == null ? GetString(idx_q_encourage_num) : _q_encourage_num; }
			set { _q_encourage_num = value; }
		}
		private int idx_q_evaluate;
		private string _q_evaluate;
		public string q_evaluate {
			get { return _q_evaluate == null ? GetString(idx_q_evaluate) : _q_evaluate; }
			set { _q_evaluate = value; }
		}
		private int idx_q_evaluate_desc;
		private string _q_evaluate_desc;
		public string q_evaluate_desc {
			get { return _q_evaluate_desc == null ? GetString(idx_q_evaluate_desc) : _q_evaluate_desc; }
			set { _q_evaluate_desc = value; }
		}
		private int _q_finish_countdown;
		public int q_finish_countdown {
			get { return _q_finish_countdown; }
			set { _q_finish_countdown = value; }
		}
		private int _q_manual_num;
		public int q_manual_num {
			get { return _q_manual_num; }
			set { _q_manual_num = value; }
		}
		private int idx_q_need_item;
		private string _q_need_item;
		public string q_need_item {
			get { return _q_need_item == null ? GetString(idx_q_need_item) : _q_need_item; }
			set { _q_need_item = value; }
		}
		private int idx_q_open_time;
		private string _q_open_time;
		public string q_open_time {
			get { return _q_open_time == null ? GetString(idx_q_open_time) : _q_open_time; }
			set { _q_open_time = value; }
		}
		private int idx_q_raid_condition;
		private string _q_raid_condition;
		public string q_raid_condition {
			get { return _q_raid_condition == null ? GetString(idx_q_raid_condition) : _q_raid_condition; }
			set { _q_raid_condition = value; }
		}
		private int _q_raid_level;
		public int q_raid_level {
			get { return _q_raid_level; }
			set { _q_raid_level = value; }
		}
		private int idx_q_reward_show;
		private string _q_reward_show;
		public string q_reward_show {
			get { return _q_reward_show == null ? GetString(idx_q_reward_show) : _q_reward_show; }
			set { _q_reward_show = value; }
		}
		private int _q_start_countdown;
		public int q_start_countdown {
			get { return _q_start_countdown; }
			set { _q_start_countdown = value; }
		}
		private int _q_team_type;
		public int q_team_type {
			get { return _q_team_type; }
			set { _q_team_type = value; }
		}
		private int _q_vip;
		public int q_vip {
			get { return _q_vip; }
			set { _q_vip = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// The reads must follow the table's column order exactly, one read per column. Moving
			// or adding a single read shifts every later column. For example, reading _q_type
			// before idx_q_name would store the name's data as the type and the type's data as a
			// string index.
			_q_dungeonid = readInt();
			idx_q_name = ReadStringIdx();
			_q_type = readInt();
			_q_group = readInt();
			_q_map_id = readInt();
			_q_level_min = readInt();
			_q_level_max = readInt();
			idx_q_addit_condition = ReadStringIdx();
			_q_alive_time = readInt();
			idx_q_complete = ReadStringIdx();
			idx_q_complete_describe = ReadStringIdx();
			idx_q_complete_target = ReadStringIdx();
			idx_q_desc = ReadStringIdx();
			// Here an int column comes right before a string column of a similar name. Each must
			// keep its own reader, readInt for the int and ReadStringIdx for the string.
			_q_encourage = readInt();
			idx_q_encourage_num = ReadStringIdx();
			idx_q_evaluate = ReadStringIdx();
			idx_q_evaluate_desc = ReadStringIdx();
			_q_finish_countdown = readInt();
			_q_manual_num = readInt();
			idx_q_need_item = ReadStringIdx();
			idx_q_open_time = ReadStringIdx();
			idx_q_raid_condition = ReadStringIdx();
			_q_raid_level = readInt();
			idx_q_reward_show = ReadStringIdx();
			_q_start_countdown = readInt();
			_q_team_type = readInt();
			_q_vip = readInt();
			// Always reports success; no value read above is checked here.
			return true;
		}
	}
}
