/*
 * Holds one item config row with 34 columns: 17 ints stored as plain values and 17 strings kept as
 * string-table indices. reading() consumes the columns one after another, and the string getters
 * resolve an index through GetString each time they are read. A value assigned through a setter
 * replaces the lookup for that object until null is assigned again. This class returns each string
 * raw and leaves any parsing to its callers.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_item" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CItem : CfgBean {
		/// <summary>
		/// The constructor sets nothing. Fields keep 0 and null until reading() runs, so a string
		/// getter called before that asks GetString for index 0.
		/// </summary>
		public CItem() {
		}

		/// <summary>
		/// Public, static and not readonly, so one assignment anywhere changes it for all code that
		/// reads CItem.TableName.
		/// </summary>
		public static string TableName = "q_item";

		/// <summary>
		/// Int columns hold their final value as soon as reading() returns and have no fallback
		/// path. Their setters simply overwrite the stored number.
		/// </summary>
		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			// Example: after reading(), if idx_q_name is 12 and nothing was set, q_name returns
			// GetString(12). After q_name = "X" it returns "X" until it is set to null.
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
		private int _q_add_type;
		public int q_add_type {
			get { return _q_add_type; }
			set { _q_add_type = value; }
		}
		private int _q_bind;
		public int q_bind {
			get { return _q_bind; }
			set { _q_bind = value; }
		}
		/// <summary>
		/// q_buff is returned as raw text rather than a parsed id. Any structure in the value is
		/// for the caller to interpret.
		/// </summary>
		private int idx_q_buff;
		private string _q_buff;
		public string q_buff {
			get { return _q_buff == null ? GetString(idx_q_buff) : _q_buff; }
			set { _q_buff = value; }
		}
		private int idx_q_describe;
		private string _q_describe;
		public string q_describe {
			get { return _q_describe == null ? GetString(idx_q_describe) : _q_describe; }
			set { _q_describe = value; }
		}
		private int idx_q_drop_model;
		private string _q_drop_model;
		public string q_drop_model {
			get { return _q_drop_model == null ? GetString(idx_q_drop_model) : _q_drop_model; }
			set { _q_drop_model = value; }
		}
		private int _q_drop_music;
		public int q_drop_music {
			get { return _q_drop_music; }
			set { _q_drop_music = value; }
		}
		private int _q_effective_time;
		public int q_effective_time {
			get { return _q_effective_time; }
			set { _q_effective_time = value; }
		}
		private int idx_q_effict_type;
		private string _q_effict_type;
		public string q_effict_type {
			get { return _q_effict_type == null ? GetString(idx_q_effict_type) : _q_effict_type; }
			set { _q_effict_type = value; }
		}
		private int idx_q_effict_value;
		private string _q_effict_value;
		public string q_effict_value {
			get { return _q_effict_value == null ? GetString(idx_q_effict_value) : _q_effict_value; }
			set { _q_effict_value = value; }
		}
		private int idx_q_equip_effect;
		private string _q_equip_effect;
		public string q_equip_effect {
			get { return _q_equip_effect == null ? GetString(idx_q_equip_effect) : _q_equip_effect; }
			set { _q_equip_effect = value; }
		}
		private int idx_q_equip_resource;
		private string _q_equip_resource;
		public string q_equip_resource {
			get { return _q_equip_resource == null ? GetString(idx_q_equip_resource) : _q_equip_resource; }
			set { _q_equip_resource = value; }
		}
		private int _q_equip_steplv;
		public int q_equip_steplv {
			get { return _q_equip_steplv; }
			set { _q_equip_steplv = value; }
		}
		private int idx_q_equipshow_value;
		private string _q_equipshow_value;
		public string q_equipshow_value {
			get { return _q_equipshow_value == null ? GetString(idx_q_equipshow_value) : _q_equipshow_value; }
			set { _q_equipshow_value = value; }
		}
		/// <summary>
		/// This is a string column here, while CMagicbookSkill has an int q_is_precious. Callers of
		/// this one get text and must parse it themselves.
		/// </summary>
		private int idx_q_is_precious;
		private string _q_is_precious;
		public string q_is_precious {
			get { return _q_is_precious == null ? GetString(idx_q_is_precious) : _q_is_precious; }
			set { _q_is_precious = value; }
		}
		private int idx_q_item_icon;
		private string _q_item_icon;
		public string q_item_icon {
			get { return _q_item_icon == null ? GetString(idx_q_item_icon) : _q_item_icon; }
			set { _q_item_icon = value; }
		}
		private int idx_q_item_limit;
		private string _q_item_limit;
		public string q_item_limit {
			get { return _q_item_limit == null ? GetString(idx_q_item_limit) : _q_item_limit; }
			set { _q_item_limit = value; }
		}
		private int idx_q_job_limit;
		private string _q_job_limit;
		public string q_job_limit {
			get { return _q_job_limit == null ? GetString(idx_q_job_limit) : _q_job_limit; }
			set { _q_job_limit = value; }
		}
		private int _q_kind;
		public int q_kind {
			get { return _q_kind; }
			set { _q_kind = value; }
		}
		private int _q_max;
		public int q_max {
			get { return _q_max; }
			set { _q_max = value; }
		}
		private int idx_q_max_promote;
		private string _q_max_promote;
		public string q_max_promote {
			get { return _q_max_promote == null ? GetString(idx_q_max_promote) : _q_max_promote; }
			set { _q_max_promote = value; }
		}
		private int _q_max_strength;
		public int q_max_strength {
			get { return _q_max_strength; }
			set { _q_max_strength = value; }
		}
		private int _q_quality_lv;
		public int q_quality_lv {
			get { return _q_quality_lv; }
			set { _q_quality_lv = value; }
		}
		private int idx_q_remarkable_score;
		private string _q_remarkable_score;
		public string q_remarkable_score {
			get { return _q_remarkable_score == null ? GetString(idx_q_remarkable_score) : _q_remarkable_score; }
			set { _q_remarkable_score = value; }
		}
		private int _q_score;
		public int q_score {
			get { return _q_score; }
			set { _q_score = value; }
		}
		private int _q_sell_price;
		public int q_sell_price {
			get { return _q_sell_price; }
			set { _q_sell_price = value; }
		}
		private int _q_set_uniquelevel;
		public int q_set_uniquelevel {
			get { return _q_set_uniquelevel; }
			set { _q_set_uniquelevel = value; }
		}
		private int idx_q_stars_score;
		private string _q_stars_score;
		public string q_stars_score {
			get { return _q_stars_score == null ? GetString(idx_q_stars_score) : _q_stars_score; }
			set { _q_stars_score = value; }
		}
		private int _q_strength_type;
		public int q_strength_type {
			get { return _q_strength_type; }
			set { _q_strength_type = value; }
		}
		private int _q_third_type;
		public int q_third_type {
			get { return _q_third_type; }
			set { _q_third_type = value; }
		}
		private int idx_q_value;
		private string _q_value;
		public string q_value {
			get { return _q_value == null ? GetString(idx_q_value) : _q_value; }
			set { _q_value = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// The 34 reads run in table order. A new column must be inserted at its position in
			// the data, not appended here, unless it is also last in the data.
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_type = readInt();
			_q_level = readInt();
			_q_add_type = readInt();
			_q_bind = readInt();
			// From here on, string and int reads alternate irregularly. Each call must match the
			// type of the column at that position, or that column is read as the wrong kind of
			// value.
			idx_q_buff = ReadStringIdx();
			idx_q_describe = ReadStringIdx();
			idx_q_drop_model = ReadStringIdx();
			_q_drop_music = readInt();
			_q_effective_time = readInt();
			idx_q_effict_type = ReadStringIdx();
			idx_q_effict_value = ReadStringIdx();
			idx_q_equip_effect = ReadStringIdx();
			idx_q_equip_resource = ReadStringIdx();
			// q_equip_steplv sits between two string columns and is read with readInt. Swapping it
			// with a neighbour would store a string index as a level, and a level as an index.
			_q_equip_steplv = readInt();
			idx_q_equipshow_value = ReadStringIdx();
			idx_q_is_precious = ReadStringIdx();
			idx_q_item_icon = ReadStringIdx();
			idx_q_item_limit = ReadStringIdx();
			idx_q_job_limit = ReadStringIdx();
			_q_kind = readInt();
			_q_max = readInt();
			idx_q_max_promote = ReadStringIdx();
			_q_max_strength = readInt();
			_q_quality_lv = readInt();
			idx_q_remarkable_score = ReadStringIdx();
			_q_score = readInt();
			_q_sell_price = readInt();
			_q_set_uniquelevel = readInt();
			idx_q_stars_score = ReadStringIdx();
			_q_strength_type = readInt();
			_q_third_type = readInt();
			idx_q_value = ReadStringIdx();
			// Always true; no column is checked.
			return true;
		}
	}
}
