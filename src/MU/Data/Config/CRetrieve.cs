/*
 * Models one row of the retrieve table: a wide record that mixes integer columns, such as level
 * bounds, prices and invade values, with text columns for times, names and rewards. The CfgBean
 * base calls reading(), which consumes twenty-six values in a fixed order: seventeen integers
 * stored directly and nine string indexes kept for later. Each text property pairs an idx_ field
 * with a backing field. The string is looked up through GetString only when it is read, and any
 * non-null value assigned through the setter overrides that lookup.
 */
namespace MU.Data.Config {
	public class CRetrieve: CfgBean {
		public CRetrieve() {
		}
		public static string TableName = "q_retrieve";
		private int _q_id;
		public int q_id {
			set {
				_q_id = value;
			}
			get {
				return _q_id;
			}
		}
		private int _q_type;
		public int q_type {
			set {
				_q_type = value;
			}
			get {
				return _q_type;
			}
		}
		private int _q_number;
		public int q_number {
			set {
				_q_number = value;
			}
			get {
				return _q_number;
			}
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			set {
				_q_name = value;
			}
			get {
				// While _q_name is null, each get passes idx_q_name to GetString. Setting the
				// property to null restores that lookup after an override.
				return _q_name == null ? GetString(idx_q_name) : _q_name;
			}
		}
		private int _q_index;
		public int q_index {
			set {
				_q_index = value;
			}
			get {
				return _q_index;
			}
		}
		private int _q_level;
		public int q_level {
			set {
				_q_level = value;
			}
			get {
				return _q_level;
			}
		}
		private int _q_floor;
		public int q_floor {
			set {
				_q_floor = value;
			}
			get {
				return _q_floor;
			}
		}
		private int _q_levelmin;
		public int q_levelmin {
			set {
				_q_levelmin = value;
			}
			get {
				return _q_levelmin;
			}
		}
		private int _q_levelmax;
		public int q_levelmax {
			set {
				_q_levelmax = value;
			}
			get {
				return _q_levelmax;
			}
		}
		private int _q_emhp;
		public int q_emhp {
			set {
				_q_emhp = value;
			}
			get {
				return _q_emhp;
			}
		}
		private int idx_q_times;
		private string _q_times;
		public string q_times {
			set {
				_q_times = value;
			}
			get {
				// Resolved in the same way as q_name. The times column is kept as text rather than
				// parsed into numbers here.
				return _q_times == null ? GetString(idx_q_times) : _q_times;
			}
		}
		private int _q_goldprice;
		public int q_goldprice {
			set {
				_q_goldprice = value;
			}
			get {
				return _q_goldprice;
			}
		}
		private int _q_norprice;
		public int q_norprice {
			set {
				_q_norprice = value;
			}
			get {
				return _q_norprice;
			}
		}
		private int _q_norVipprice;
		public int q_norVipprice {
			set {
				_q_norVipprice = value;
			}
			get {
				return _q_norVipprice;
			}
		}
		private int _q_perPrice;
		public int q_perPrice {
			set {
				_q_perPrice = value;
			}
			get {
				return _q_perPrice;
			}
		}
		private int _q_perVipPrice;
		public int q_perVipPrice {
			set {
				_q_perVipPrice = value;
			}
			get {
				return _q_perVipPrice;
			}
		}
		private int idx_q_goldexpReward;
		private string _q_goldexpReward;
		public string q_goldexpReward {
			set {
				_q_goldexpReward = value;
			}
			get {
				// The three experience reward columns share one pattern. Their text is fetched
				// from the stored index on each read unless a value was assigned.
				return _q_goldexpReward == null ? GetString(idx_q_goldexpReward) : _q_goldexpReward;
			}
		}
		private int idx_q_norExpReward;
		private string _q_norExpReward;
		public string q_norExpReward {
			set {
				_q_norExpReward = value;
			}
			get {
				return _q_norExpReward == null ? GetString(idx_q_norExpReward) : _q_norExpReward;
			}
		}
		private int idx_q_perExpReward;
		private string _q_perExpReward;
		public string q_perExpReward {
			set {
				_q_perExpReward = value;
			}
			get {
				return _q_perExpReward == null ? GetString(idx_q_perExpReward) : _q_perExpReward;
			}
		}
		private int _q_norGoldReward;
		public int q_norGoldReward {
			set {
				_q_norGoldReward = value;
			}
			get {
				return _q_norGoldReward;
			}
		}
		private int idx_q_perGoldReward;
		private string _q_perGoldReward;
		public string q_perGoldReward {
			set {
				_q_perGoldReward = value;
			}
			get {
				return _q_perGoldReward == null ? GetString(idx_q_perGoldReward) : _q_perGoldReward;
			}
		}
		private int idx_q_golditemReward;
		private string _q_golditemReward;
		public string q_golditemReward {
			set {
				_q_golditemReward = value;
			}
			get {
				return _q_golditemReward == null ? GetString(idx_q_golditemReward) : _q_golditemReward;
			}
		}
		private int idx_q_norItemReward;
		private string _q_norItemReward;
		public string q_norItemReward {
			set {
				_q_norItemReward = value;
			}
			get {
				return _q_norItemReward == null ? GetString(idx_q_norItemReward) : _q_norItemReward;
			}
		}
		private int idx_q_perItemReward;
		private string _q_perItemReward;
		public string q_perItemReward {
			set {
				_q_perItemReward = value;
			}
			get {
				return _q_perItemReward == null ? GetString(idx_q_perItemReward) : _q_perItemReward;
			}
		}
		private int _q_gold_invade;
		public int q_gold_invade {
			set {
				_q_gold_invade = value;
			}
			get {
				return _q_gold_invade;
			}
		}
		private int _q_normal_invade;
		public int q_normal_invade {
			set {
				_q_normal_invade = value;
			}
			get {
				return _q_normal_invade;
			}
		}
		/// <summary>
		/// Each read call takes no position argument, so values land in call order, and this
		/// sequence must follow the row's column order exactly. Moving one line shifts every later
		/// field. The method returns true with no checks on the values read.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_type = readInt();
			_q_number = readInt();
			// The name is the fourth value, between the number and the index, so it is read as a
			// string index in this slot.
			idx_q_name = ReadStringIdx();
			_q_index = readInt();
			_q_level = readInt();
			_q_floor = readInt();
			_q_levelmin = readInt();
			_q_levelmax = readInt();
			_q_emhp = readInt();
			// Times is the only text column among the level, hp and price integers, so it is read
			// with ReadStringIdx here.
			idx_q_times = ReadStringIdx();
			_q_goldprice = readInt();
			_q_norprice = readInt();
			_q_norVipprice = readInt();
			_q_perPrice = readInt();
			_q_perVipPrice = readInt();
			// Three reward columns in a row are string indexes. The matching properties resolve
			// them when accessed.
			idx_q_goldexpReward = ReadStringIdx();
			idx_q_norExpReward = ReadStringIdx();
			idx_q_perExpReward = ReadStringIdx();
			// The nor gold reward is read as a plain integer between string-index reads, while the
			// per gold reward that follows is a string index. Swapping the read kind for either
			// would misread the row.
			_q_norGoldReward = readInt();
			idx_q_perGoldReward = ReadStringIdx();
			idx_q_golditemReward = ReadStringIdx();
			idx_q_norItemReward = ReadStringIdx();
			idx_q_perItemReward = ReadStringIdx();
			// The last two columns, gold invade and normal invade, are integers.
			_q_gold_invade = readInt();
			_q_normal_invade = readInt();
			return true;
		}
	}
}
