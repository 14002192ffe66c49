namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_map" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CMap : CfgBean {
		public CMap() {
		}

		public static string TableName = "q_map";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_is_compatible;
		public int q_is_compatible {
			get { return _q_is_compatible; }
			set { _q_is_compatible = value; }
		}
		private int _q_map_height;
		public int q_map_height {
			get { return _q_map_height; }
			set { _q_map_height = value; }
		}
		private int _q_map_min_level;
		public int q_map_min_level {
			get { return _q_map_min_level; }
			set { _q_map_min_level = value; }
		}
		private int idx_q_map_name;
		private string _q_map_name;
		public string q_map_name {
			get { return _q_map_name == null ? GetString(idx_q_map_name) : _q_map_name; }
			set { _q_map_name = value; }
		}
		private int _q_map_pk;
		public int q_map_pk {
			get { return _q_map_pk; }
			set { _q_map_pk = value; }
		}
		private int _q_map_plot;
		public int q_map_plot {
			get { return _q_map_plot; }
			set { _q_map_plot = value; }
		}
		private int idx_q_map_prefabs;
		private string _q_map_prefabs;
		public string q_map_prefabs {
			get { return _q_map_prefabs == null ? GetString(idx_q_map_prefabs) : _q_map_prefabs; }
			set { _q_map_prefabs = value; }
		}
		private int _q_map_ride;
		public int q_map_ride {
			get { return _q_map_ride; }
			set { _q_map_ride = value; }
		}
		private int _q_map_width;
		public int q_map_width {
			get { return _q_map_width; }
			set { _q_map_width = value; }
		}
		private int _q_map_zones;
		public int q_map_zones {
			get { return _q_map_zones; }
			set { _q_map_zones = value; }
		}
		private int idx_q_mapresid;
		private string _q_mapresid;
		public string q_mapresid {
			get { return _q_mapresid == null ? GetString(idx_q_mapresid) : _q_mapresid; }
			set { _q_mapresid = value; }
		}
		private int _q_vip;
		/// <summary>The VIP level a player needs to enter this map.</summary>
		public int q_vip {
			get { return _q_vip; }
			set { _q_vip = value; }
		}
		private int idx_q_cost_gold;
		private string _q_cost_gold;
		/// <summary>Entry cost, "a_b": the two parts fill the map's entry prompt.</summary>
		public string q_cost_gold {
			get { return _q_cost_gold == null ? GetString(idx_q_cost_gold) : _q_cost_gold; }
			set { _q_cost_gold = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_is_compatible = readInt();
			_q_map_height = readInt();
			_q_map_min_level = readInt();
			idx_q_map_name = ReadStringIdx();
			_q_map_pk = readInt();
			_q_map_plot = readInt();
			idx_q_map_prefabs = ReadStringIdx();
			_q_map_ride = readInt();
			_q_map_width = readInt();
			_q_map_zones = readInt();
			idx_q_mapresid = ReadStringIdx();
			_q_vip = readInt();
			idx_q_cost_gold = ReadStringIdx();
			return true;
		}
	}
}
