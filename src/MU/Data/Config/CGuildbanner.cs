/*
 * Maps one guild-banner row keyed by guildbannerlv. reading() stores six integer columns, then two
 * text columns as string indexes (people number and shop name), then two more integers. The two
 * string properties resolve their index through GetString on each get unless a non-null value has
 * been assigned.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_guildbanner" table. The first column (guildbannerlv) is the key the table is read by.
	/// </summary>
	public class CGuildbanner : CfgBean {
		public CGuildbanner() {
		}

		public static string TableName = "q_guildbanner";

		/// <summary>
		/// Unlike most tables here, the key column is not named q_id, but reading() still takes it
		/// first.
		/// </summary>
		private int _guildbannerlv;
		public int guildbannerlv {
			get { return _guildbannerlv; }
			set { _guildbannerlv = value; }
		}
		private int _levelup;
		public int levelup {
			get { return _levelup; }
			set { _levelup = value; }
		}
		private int _q_boss_open;
		public int q_boss_open {
			get { return _q_boss_open; }
			set { _q_boss_open = value; }
		}
		private int _q_day_contribute;
		public int q_day_contribute {
			get { return _q_day_contribute; }
			set { _q_day_contribute = value; }
		}
		private int _q_day_time;
		public int q_day_time {
			get { return _q_day_time; }
			set { _q_day_time = value; }
		}
		private int _q_fortress_open;
		public int q_fortress_open {
			get { return _q_fortress_open; }
			set { _q_fortress_open = value; }
		}
		private int idx_q_people_num;
		private string _q_people_num;
		/// <summary>
		/// People number is kept as text, so this getter hands back the string the table holds for
		/// idx_q_people_num rather than a number.
		/// </summary>
		public string q_people_num {
			get { return _q_people_num == null ? GetString(idx_q_people_num) : _q_people_num; }
			set { _q_people_num = value; }
		}
		private int idx_q_shop_name;
		private string _q_shop_name;
		public string q_shop_name {
			get { return _q_shop_name == null ? GetString(idx_q_shop_name) : _q_shop_name; }
			set { _q_shop_name = value; }
		}
		private int _q_shop_open;
		public int q_shop_open {
			get { return _q_shop_open; }
			set { _q_shop_open = value; }
		}
		private int _q_tec_open;
		public int q_tec_open {
			get { return _q_tec_open; }
			set { _q_tec_open = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// Ten reads in column order; the two string indexes fall seventh and eighth.
			_guildbannerlv = readInt();
			_levelup = readInt();
			_q_boss_open = readInt();
			_q_day_contribute = readInt();
			_q_day_time = readInt();
			_q_fortress_open = readInt();
			idx_q_people_num = ReadStringIdx();
			idx_q_shop_name = ReadStringIdx();
			_q_shop_open = readInt();
			_q_tec_open = readInt();
			return true;
		}
	}
}
