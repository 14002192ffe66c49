/*
 * Holds one row of the boss monster table. Numeric columns are read into backing fields and text
 * columns are read as string indexes, which the getters resolve through GetString unless a
 * non-null value has been assigned through the setter. The reading override fills the fields in
 * declaration order with argument-free read calls, so that call order has to match the table's
 * column order.
 */
namespace MU.Data.Config 
{
// Code Generator Generated Code (Do not modify by hand!)
	public class CMonsterBoss : CfgBean
	{
        /// <summary>
        /// A mutable public static shared by all CMonsterBoss instances.
        /// </summary>
        public static string TableName = "q_monster_boss";

		/// <summary>
		/// q_monsterid is the first column here, read ahead of q_id, so the two ints must not be
		/// swapped in reading.
		/// </summary>
		private int _q_monsterid;
		public int q_monsterid 
		{
			get {return _q_monsterid;}
			set {_q_monsterid = value;}
		}

		private int _q_id;
		public int q_id 
		{
			get {return _q_id;}
			set {_q_id = value;}
		}

		private int _q_page;
		public int q_page 
		{
			get {return _q_page;}
			set {_q_page = value;}
		}

		/// <summary>
		/// The index is stored at read time, and GetString runs on each get while _q_monster_name
		/// is null; assigning null restores that lookup.
		/// </summary>
		private int idx_q_monster_name;
		private string _q_monster_name;
		public string q_monster_name 
		{
			get {return _q_monster_name == null ? GetString(idx_q_monster_name) : _q_monster_name;}
			set {_q_monster_name = value;}
		}

		private int idx_q_monster_model;
		private string _q_monster_model;
		public string q_monster_model 
		{
			get {return _q_monster_model == null ? GetString(idx_q_monster_model) : _q_monster_model;}
			set {_q_monster_model = value;}
		}

		private int _q_monster_ui_pos;
		public int q_monster_ui_pos 
		{
			get {return _q_monster_ui_pos;}
			set {_q_monster_ui_pos = value;}
		}

		private int idx_q_head_icon;
		private string _q_head_icon;
		public string q_head_icon 
		{
			get {return _q_head_icon == null ? GetString(idx_q_head_icon) : _q_head_icon;}
			set {_q_head_icon = value;}
		}

		private int _q_monster_map;
		public int q_monster_map 
		{
			get {return _q_monster_map;}
			set {_q_monster_map = value;}
		}

		private int _q_center_x;
		public int q_center_x 
		{
			get {return _q_center_x;}
			set {_q_center_x = value;}
		}

		private int _q_center_y;
		public int q_center_y 
		{
			get {return _q_center_y;}
			set {_q_center_y = value;}
		}

		private int idx_q_map_name;
		private string _q_map_name;
		public string q_map_name 
		{
			get {return _q_map_name == null ? GetString(idx_q_map_name) : _q_map_name;}
			set {_q_map_name = value;}
		}

		private int _q_dungeon_id;
		public int q_dungeon_id 
		{
			get {return _q_dungeon_id;}
			set {_q_dungeon_id = value;}
		}

		private int idx_q_drop_neutrality;
		private string _q_drop_neutrality;
		public string q_drop_neutrality 
		{
			get {return _q_drop_neutrality == null ? GetString(idx_q_drop_neutrality) : _q_drop_neutrality;}
			set {_q_drop_neutrality = value;}
		}

		private int idx_q_ensure_drop;
		private string _q_ensure_drop;
		public string q_ensure_drop 
		{
			get {return _q_ensure_drop == null ? GetString(idx_q_ensure_drop) : _q_ensure_drop;}
			set {_q_ensure_drop = value;}
		}

		private int idx_q_dungeon_icon;
		private string _q_dungeon_icon;
		public string q_dungeon_icon 
		{
			get {return _q_dungeon_icon == null ? GetString(idx_q_dungeon_icon) : _q_dungeon_icon;}
			set {_q_dungeon_icon = value;}
		}

		/// <summary>
		/// q_level_diplay keeps its spelling as declared; it is a plain int read with readInt.
		/// </summary>
		private int _q_level_diplay;
		public int q_level_diplay 
		{
			get {return _q_level_diplay;}
			set {_q_level_diplay = value;}
		}

		private int idx_q_ui;
		private string _q_ui;
		public string q_ui 
		{
			get {return _q_ui == null ? GetString(idx_q_ui) : _q_ui;}
			set {_q_ui = value;}
		}

		private int idx_q_name_show;
		private string _q_name_show;
		public string q_name_show 
		{
			get {return _q_name_show == null ? GetString(idx_q_name_show) : _q_name_show;}
			set {_q_name_show = value;}
		}

		private int idx_q_monster_desc;
		private string _q_monster_desc;
		public string q_monster_desc 
		{
			get {return _q_monster_desc == null ? GetString(idx_q_monster_desc) : _q_monster_desc;}
			set {_q_monster_desc = value;}
		}


		/// <summary>
		/// Reads three ints first, then mixes string indexes and ints; a call of the wrong kind at
		/// any step leaves the fields after it holding other columns' values.
		/// </summary>
		protected override bool reading()
		{
			_q_monsterid = readInt();

			_q_id = readInt();

			_q_page = readInt();

			idx_q_monster_name = ReadStringIdx();

			idx_q_monster_model = ReadStringIdx();

			_q_monster_ui_pos = readInt();

			idx_q_head_icon = ReadStringIdx();

			_q_monster_map = readInt();

			_q_center_x = readInt();

			_q_center_y = readInt();

			idx_q_map_name = ReadStringIdx();

			_q_dungeon_id = readInt();

			idx_q_drop_neutrality = ReadStringIdx();

			idx_q_ensure_drop = ReadStringIdx();

			idx_q_dungeon_icon = ReadStringIdx();

			_q_level_diplay = readInt();

			idx_q_ui = ReadStringIdx();

			idx_q_name_show = ReadStringIdx();

			// The final column; new columns are read after it.
			idx_q_monster_desc = ReadStringIdx();
			// Always returns true; nothing read is validated here.
			return true;
		}
	}
}
