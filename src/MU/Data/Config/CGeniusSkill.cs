/*
 * Maps one genius-skill row keyed by q_skill_id. reading() consumes seventeen columns, storing
 * nine integers directly and eight text columns as string indexes. Each string property returns
 * its assigned value when non-null and otherwise calls GetString with its index on every get.
 * Nothing is cached, and setting a property to null returns it to the table value.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_genius_skill" table. The first column (q_skill_id) is the key the table is read by.
	/// </summary>
	public class CGeniusSkill : CfgBean {
		public CGeniusSkill() {
		}

		public static string TableName = "q_genius_skill";

		private int _q_skill_id;
		public int q_skill_id {
			get { return _q_skill_id; }
			set { _q_skill_id = value; }
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
			set { _q_name = value; }
		}
		private int _q_level;
		public int q_level {
			get { return _q_level; }
			set { _q_level = value; }
		}
		private int idx_q_arrow;
		private string _q_arrow;
		public string q_arrow {
			get { return _q_arrow == null ? GetString(idx_q_arrow) : _q_arrow; }
			set { _q_arrow = value; }
		}
		private int _q_cost_point;
		public int q_cost_point {
			get { return _q_cost_point; }
			set { _q_cost_point = value; }
		}
		private int idx_q_desc;
		private string _q_desc;
		public string q_desc {
			get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
			set { _q_desc = value; }
		}
		private int _q_first_type;
		public int q_first_type {
			get { return _q_first_type; }
			set { _q_first_type = value; }
		}
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {
			get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
			set { _q_icon = value; }
		}
		private int _q_job;
		public int q_job {
			get { return _q_job; }
			set { _q_job = value; }
		}
		private int _q_max_level;
		public int q_max_level {
			get { return _q_max_level; }
			set { _q_max_level = value; }
		}
		private int idx_q_need_attribute_point;
		private string _q_need_attribute_point;
		/// <summary>
		/// The three need columns come in as text, not integers, so whatever they hold is handed
		/// out as the string GetString returns.
		/// </summary>
		public string q_need_attribute_point {
			get { return _q_need_attribute_point == null ? GetString(idx_q_need_attribute_point) : _q_need_attribute_point; }
			set { _q_need_attribute_point = value; }
		}
		private int idx_q_need_genius;
		private string _q_need_genius;
		public string q_need_genius {
			get { return _q_need_genius == null ? GetString(idx_q_need_genius) : _q_need_genius; }
			set { _q_need_genius = value; }
		}
		private int idx_q_need_point;
		private string _q_need_point;
		public string q_need_point {
			get { return _q_need_point == null ? GetString(idx_q_need_point) : _q_need_point; }
			set { _q_need_point = value; }
		}
		private int _q_second_type;
		public int q_second_type {
			get { return _q_second_type; }
			set { _q_second_type = value; }
		}
		private int idx_q_skill_replace;
		private string _q_skill_replace;
		public string q_skill_replace {
			get { return _q_skill_replace == null ? GetString(idx_q_skill_replace) : _q_skill_replace; }
			set { _q_skill_replace = value; }
		}
		private int _q_x;
		public int q_x {
			get { return _q_x; }
			set { _q_x = value; }
		}
		private int _q_y;
		public int q_y {
			get { return _q_y; }
			set { _q_y = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// Reads alternate between integer columns and string indexes in a fixed order that
			// must mirror the table. For example, swapping the q_name and q_level reads would put
			// a string index into _q_level and the level into idx_q_name.
			_q_skill_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_level = readInt();
			idx_q_arrow = ReadStringIdx();
			_q_cost_point = readInt();
			idx_q_desc = ReadStringIdx();
			_q_first_type = readInt();
			idx_q_icon = ReadStringIdx();
			_q_job = readInt();
			_q_max_level = readInt();
			idx_q_need_attribute_point = ReadStringIdx();
			idx_q_need_genius = ReadStringIdx();
			idx_q_need_point = ReadStringIdx();
			_q_second_type = readInt();
			idx_q_skill_replace = ReadStringIdx();
			// q_x and q_y close the row. reading() returns true once all seventeen columns are
			// taken, with no check on the values read.
			_q_x = readInt();
			_q_y = readInt();
			return true;
		}
	}
}
