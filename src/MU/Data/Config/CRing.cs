/*
 * Describes one row of the ring table: an id, an order, a season and an open type as integers,
 * plus thirty-five text columns. The text columns hold names, race, icons, descriptions, titles,
 * skill lists, attributes and change ids. The CfgBean base calls reading(), which consumes
 * thirty-nine values in column order. Integers are stored directly, while each text column stores
 * only an index. Every string property returns its assigned value if one is set, and otherwise
 * resolves its index through GetString on each read. Assigning null returns a property to that
 * lookup.
 */
namespace MU.Data.Config {
	public class CRing: CfgBean {
		public CRing() {
		}
		public static string TableName = "q_ring";
		private int _q_id;
		public int q_id {
			set {
				_q_id = value;
			}
			get {
				return _q_id;
			}
		}
		/// <summary>
		/// Each text column pairs an index, filled at load time, with a backing field that stays
		/// null unless the setter is used.
		/// </summary>
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			set {
				_q_name = value;
			}
			get {
				// The backing field wins when it is non-null. Otherwise the name is looked up from
				// idx_q_name, with no caching between calls.
				return _q_name == null ? GetString(idx_q_name) : _q_name;
			}
		}
		/// <summary>
		/// Race is held as text, not an integer, so any split or parse of it happens outside this
		/// class.
		/// </summary>
		private int idx_q_race;
		private string _q_race;
		public string q_race {
			set {
				_q_race = value;
			}
			get {
				return _q_race == null ? GetString(idx_q_race) : _q_race;
			}
		}
		private int _q_order;
		public int q_order {
			set {
				_q_order = value;
			}
			get {
				return _q_order;
			}
		}
		private int _q_season;
		public int q_season {
			set {
				_q_season = value;
			}
			get {
				return _q_season;
			}
		}
		/// <summary>
		/// Skill text comes in groups of name, icon and description. There is an unnumbered group,
		/// then groups suffixed 1, 2 and 3, and then a dragon variant of group 3. In read order,
		/// the dragon variant's name and icon are followed by q_describ4.
		/// </summary>
		private int idx_q_skill_name;
		private string _q_skill_name;
		public string q_skill_name {
			set {
				_q_skill_name = value;
			}
			get {
				return _q_skill_name == null ? GetString(idx_q_skill_name) : _q_skill_name;
			}
		}
		private int idx_q_skill_icon;
		private string _q_skill_icon;
		public string q_skill_icon {
			set {
				_q_skill_icon = value;
			}
			get {
				return _q_skill_icon == null ? GetString(idx_q_skill_icon) : _q_skill_icon;
			}
		}
		private int idx_q_describe;
		private string _q_describe;
		public string q_describe {
			set {
				_q_describe = value;
			}
			get {
				return _q_describe == null ? GetString(idx_q_describe) : _q_describe;
			}
		}
		private int idx_q_skill_name1;
		private string _q_skill_name1;
		public string q_skill_name1 {
			set {
				_q_skill_name1 = value;
			}
			get {
				return _q_skill_name1 == null ? GetString(idx_q_skill_name1) : _q_skill_name1;
			}
		}
		private int idx_q_skill_icon1;
		private string _q_skill_icon1;
		public string q_skill_icon1 {
			set {
				_q_skill_icon1 = value;
			}
			get {
				return _q_skill_icon1 == null ? GetString(idx_q_skill_icon1) : _q_skill_icon1;
			}
		}
		private int idx_q_describe1;
		private string _q_describe1;
		public string q_describe1 {
			set {
				_q_describe1 = value;
			}
			get {
				return _q_describe1 == null ? GetString(idx_q_describe1) : _q_describe1;
			}
		}
		private int idx_q_skill_name2;
		private string _q_skill_name2;
		public string q_skill_name2 {
			set {
				_q_skill_name2 = value;
			}
			get {
				return _q_skill_name2 == null ? GetString(idx_q_skill_name2) : _q_skill_name2;
			}
		}
		private int idx_q_skill_icon2;
		private string _q_skill_icon2;
		public string q_skill_icon2 {
			set {
				_q_skill_icon2 = value;
			}
			get {
				return _q_skill_icon2 == null ? GetString(idx_q_skill_icon2) : _q_skill_icon2;
			}
		}
		private int idx_q_describ2;
		private string _q_describ2;
		public string q_describ2 {
			set {
				_q_describ2 = value;
			}
			get {
				return _q_describ2 == null ? GetString(idx_q_describ2) : _q_describ2;
			}
		}
		private int idx_q_skill_name3;
		private string _q_skill_name3;
		public string q_skill_name3 {
			set {
				_q_skill_name3 = value;
			}
			get {
				return _q_skill_name3 == null ? GetString(idx_q_skill_name3) : _q_skill_name3;
			}
		}
		private int idx_q_skill_icon3;
		private string _q_skill_icon3;
		public string q_skill_icon3 {
			set {
				_q_skill_icon3 = value;
			}
			get {
				return _q_skill_icon3 == null ? GetString(idx_q_skill_icon3) : _q_skill_icon3;
			}
		}
		private int idx_q_describ3;
		private string _q_describ3;
		public string q_describ3 {
			set {
				_q_describ3 = value;
			}
			get {
				return _q_describ3 == null ? GetString(idx_q_describ3) : _q_describ3;
			}
		}
		/// <summary>
		/// The dragon name and icon are read straight after group 3's description, in the same
		/// name-then-icon order as the other groups.
		/// </summary>
		private int idx_q_skill_name3_dragon;
		private string _q_skill_name3_dragon;
		public string q_skill_name3_dragon {
			set {
				_q_skill_name3_dragon = value;
			}
			get {
				return _q_skill_name3_dragon == null ? GetString(idx_q_skill_name3_dragon) : _q_skill_name3_dragon;
			}
		}
		private int idx_q_skill_icon3_dragon;
		private string _q_skill_icon3_dragon;
		public string q_skill_icon3_dragon {
			set {
				_q_skill_icon3_dragon = value;
			}
			get {
				return _q_skill_icon3_dragon == null ? GetString(idx_q_skill_icon3_dragon) : _q_skill_icon3_dragon;
			}
		}
		private int idx_q_describ4;
		private string _q_describ4;
		public string q_describ4 {
			set {
				_q_describ4 = value;
			}
			get {
				return _q_describ4 == null ? GetString(idx_q_describ4) : _q_describ4;
			}
		}
		/// <summary>
		/// Open type is one of only four integer columns. It sits between the description block and
		/// the key, so its readInt call must stay in that slot.
		/// </summary>
		private int _q_open_type;
		public int q_open_type {
			set {
				_q_open_type = value;
			}
			get {
				return _q_open_type;
			}
		}
		/// <summary>
		/// The key and open description follow the open type as text columns.
		/// </summary>
		private int idx_q_key;
		private string _q_key;
		public string q_key {
			set {
				_q_key = value;
			}
			get {
				return _q_key == null ? GetString(idx_q_key) : _q_key;
			}
		}
		private int idx_q_open_describe;
		private string _q_open_describe;
		public string q_open_describe {
			set {
				_q_open_describe = value;
			}
			get {
				return _q_open_describe == null ? GetString(idx_q_open_describe) : _q_open_describe;
			}
		}
		private int idx_q_common_value;
		private string _q_common_value;
		public string q_common_value {
			set {
				_q_common_value = value;
			}
			get {
				return _q_common_value == null ? GetString(idx_q_common_value) : _q_common_value;
			}
		}
		private int idx_q_skill;
		private string _q_skill;
		public string q_skill {
			set {
				_q_skill = value;
			}
			get {
				return _q_skill == null ? GetString(idx_q_skill) : _q_skill;
			}
		}
		private int idx_q_resource;
		private string _q_resource;
		public string q_resource {
			set {
				_q_resource = value;
			}
			get {
				return _q_resource == null ? GetString(idx_q_resource) : _q_resource;
			}
		}
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {
			set {
				_q_icon = value;
			}
			get {
				return _q_icon == null ? GetString(idx_q_icon) : _q_icon;
			}
		}
		/// <summary>
		/// The three title columns and the introduction are plain text lookups, resolved in the
		/// same way as the other string properties.
		/// </summary>
		private int idx_q_maintitle;
		private string _q_maintitle;
		public string q_maintitle {
			set {
				_q_maintitle = value;
			}
			get {
				return _q_maintitle == null ? GetString(idx_q_maintitle) : _q_maintitle;
			}
		}
		private int idx_q_secondtitle;
		private string _q_secondtitle;
		public string q_secondtitle {
			set {
				_q_secondtitle = value;
			}
			get {
				return _q_secondtitle == null ? GetString(idx_q_secondtitle) : _q_secondtitle;
			}
		}
		private int idx_q_thirdtitle;
		private string _q_thirdtitle;
		public string q_thirdtitle {
			set {
				_q_thirdtitle = value;
			}
			get {
				return _q_thirdtitle == null ? GetString(idx_q_thirdtitle) : _q_thirdtitle;
			}
		}
		private int idx_q_introduction;
		private string _q_introduction;
		public string q_introduction {
			set {
				_q_introduction = value;
			}
			get {
				return _q_introduction == null ? GetString(idx_q_introduction) : _q_introduction;
			}
		}
		/// <summary>
		/// The special skill list uses the same suffixes as the skill groups: unnumbered, 1, 2, 3
		/// and 3_dragon. Each entry is a separate text column.
		/// </summary>
		private int idx_q_sp_skill;
		private string _q_sp_skill;
		public string q_sp_skill {
			set {
				_q_sp_skill = value;
			}
			get {
				return _q_sp_skill == null ? GetString(idx_q_sp_skill) : _q_sp_skill;
			}
		}
		private int idx_q_sp_skill1;
		private string _q_sp_skill1;
		public string q_sp_skill1 {
			set {
				_q_sp_skill1 = value;
			}
			get {
				return _q_sp_skill1 == null ? GetString(idx_q_sp_skill1) : _q_sp_skill1;
			}
		}
		private int idx_q_sp_skill2;
		private string _q_sp_skill2;
		public string q_sp_skill2 {
			set {
				_q_sp_skill2 = value;
			}
			get {
				return _q_sp_skill2 == null ? GetString(idx_q_sp_skill2) : _q_sp_skill2;
			}
		}
		private int idx_q_sp_skill3;
		private string _q_sp_skill3;
		public string q_sp_skill3 {
			set {
				_q_sp_skill3 = value;
			}
			get {
				return _q_sp_skill3 == null ? GetString(idx_q_sp_skill3) : _q_sp_skill3;
			}
		}
		private int idx_q_sp_skill3_dragon;
		private string _q_sp_skill3_dragon;
		public string q_sp_skill3_dragon {
			set {
				_q_sp_skill3_dragon = value;
			}
			get {
				return _q_sp_skill3_dragon == null ? GetString(idx_q_sp_skill3_dragon) : _q_sp_skill3_dragon;
			}
		}
		private int idx_q_attribute;
		private string _q_attribute;
		public string q_attribute {
			set {
				_q_attribute = value;
			}
			get {
				return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute;
			}
		}
		private int idx_q_delete_skill;
		private string _q_delete_skill;
		public string q_delete_skill {
			set {
				_q_delete_skill = value;
			}
			get {
				return _q_delete_skill == null ? GetString(idx_q_delete_skill) : _q_delete_skill;
			}
		}
		private int idx_q_changeID;
		private string _q_changeID;
		public string q_changeID {
			set {
				_q_changeID = value;
			}
			get {
				return _q_changeID == null ? GetString(idx_q_changeID) : _q_changeID;
			}
		}
		/// <summary>
		/// Runs once per row when the base class loads the table. Each call consumes the next
		/// value, so the order here must match the column order exactly. Of the thirty-nine reads,
		/// only q_id, q_order, q_season and q_open_type use readInt, and all the others use
		/// ReadStringIdx. The method always returns true.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			idx_q_race = ReadStringIdx();
			// Order and season are the two integers that follow the name and race indexes.
			_q_order = readInt();
			_q_season = readInt();
			// Fifteen string-index reads follow without a break, covering the four skill groups
			// and the dragon variant, with three per group.
			idx_q_skill_name = ReadStringIdx();
			idx_q_skill_icon = ReadStringIdx();
			idx_q_describe = ReadStringIdx();
			idx_q_skill_name1 = ReadStringIdx();
			idx_q_skill_icon1 = ReadStringIdx();
			idx_q_describe1 = ReadStringIdx();
			idx_q_skill_name2 = ReadStringIdx();
			idx_q_skill_icon2 = ReadStringIdx();
			idx_q_describ2 = ReadStringIdx();
			idx_q_skill_name3 = ReadStringIdx();
			idx_q_skill_icon3 = ReadStringIdx();
			idx_q_describ3 = ReadStringIdx();
			idx_q_skill_name3_dragon = ReadStringIdx();
			idx_q_skill_icon3_dragon = ReadStringIdx();
			idx_q_describ4 = ReadStringIdx();
			// The only integer in the middle of the text block. Moving it would shift every text
			// column after it.
			_q_open_type = readInt();
			// Every remaining column, through q_changeID, is a string index.
			idx_q_key = ReadStringIdx();
			idx_q_open_describe = ReadStringIdx();
			idx_q_common_value = ReadStringIdx();
			idx_q_skill = ReadStringIdx();
			idx_q_resource = ReadStringIdx();
			idx_q_icon = ReadStringIdx();
			idx_q_maintitle = ReadStringIdx();
			idx_q_secondtitle = ReadStringIdx();
			idx_q_thirdtitle = ReadStringIdx();
			idx_q_introduction = ReadStringIdx();
			idx_q_sp_skill = ReadStringIdx();
			idx_q_sp_skill1 = ReadStringIdx();
			idx_q_sp_skill2 = ReadStringIdx();
			idx_q_sp_skill3 = ReadStringIdx();
			idx_q_sp_skill3_dragon = ReadStringIdx();
			idx_q_attribute = ReadStringIdx();
			idx_q_delete_skill = ReadStringIdx();
			// The change id is the last column read, so a column appended to the row would need
			// its read placed after this line.
			idx_q_changeID = ReadStringIdx();
			return true;
		}
	}
}
