/*
 * Holds one row of the monster location table, covering map, recommended stats, drop and
 * experience text, and the jail variant's name and colour. Int columns go straight into backing
 * fields; text columns keep a string index that the getter resolves through GetString until a
 * non-null value is assigned. The reading override assigns every field in declaration order with
 * argument-free read calls, so that order is tied to the table's column layout.
 */
namespace MU.Data.Config 
{
// Code Generator Generated Code (Do not modify by hand!)
	public class CMonsterCoord : CfgBean
	{
        /// <summary>
        /// Mutable public static, shared by all instances of this class.
        /// </summary>
        public static string TableName = "q_monster_coord";

		private int _q_monster_id;
		public int q_monster_id 
		{
			get {return _q_monster_id;}
			set {_q_monster_id = value;}
		}

		private int _q_map;
		public int q_map 
		{
			get {return _q_map;}
			set {_q_map = value;}
		}

		/// <summary>
		/// q_level is stored as text, unlike q_recommend_level, which is an int column read with
		/// readInt.
		/// </summary>
		private int idx_q_level;
		private string _q_level;
		public string q_level 
		{
			get {return _q_level == null ? GetString(idx_q_level) : _q_level;}
			set {_q_level = value;}
		}

		private int idx_q_monster_name;
		private string _q_monster_name;
		public string q_monster_name 
		{
			get {return _q_monster_name == null ? GetString(idx_q_monster_name) : _q_monster_name;}
			set {_q_monster_name = value;}
		}

		private int _q_recommend_defence;
		public int q_recommend_defence 
		{
			get {return _q_recommend_defence;}
			set {_q_recommend_defence = value;}
		}

		private int idx_q_recommend_special;
		private string _q_recommend_special;
		public string q_recommend_special 
		{
			get {return _q_recommend_special == null ? GetString(idx_q_recommend_special) : _q_recommend_special;}
			set {_q_recommend_special = value;}
		}

		private int _q_recommend_level;
		public int q_recommend_level 
		{
			get {return _q_recommend_level;}
			set {_q_recommend_level = value;}
		}

		private int idx_q_drop;
		private string _q_drop;
		public string q_drop 
		{
			get {return _q_drop == null ? GetString(idx_q_drop) : _q_drop;}
			set {_q_drop = value;}
		}

		/// <summary>
		/// q_exp is text, whereas q_standard_exp and q_senior_exp are ints read with readInt.
		/// </summary>
		private int idx_q_exp;
		private string _q_exp;
		public string q_exp 
		{
			get {return _q_exp == null ? GetString(idx_q_exp) : _q_exp;}
			set {_q_exp = value;}
		}

		/// <summary>
		/// The coordinate comes back as one raw text value; this class does no parsing into x and
		/// y.
		/// </summary>
		private int idx_q_monster_coordinate;
		private string _q_monster_coordinate;
		public string q_monster_coordinate 
		{
			get {return _q_monster_coordinate == null ? GetString(idx_q_monster_coordinate) : _q_monster_coordinate;}
			set {_q_monster_coordinate = value;}
		}

		private int _q_direction;
		public int q_direction 
		{
			get {return _q_direction;}
			set {_q_direction = value;}
		}

		private int idx_q_monster_name_colour;
		private string _q_monster_name_colour;
		public string q_monster_name_colour 
		{
			get {return _q_monster_name_colour == null ? GetString(idx_q_monster_name_colour) : _q_monster_name_colour;}
			set {_q_monster_name_colour = value;}
		}

		private int _q_standard_attack;
		public int q_standard_attack 
		{
			get {return _q_standard_attack;}
			set {_q_standard_attack = value;}
		}

		private int _q_standard_exp;
		public int q_standard_exp 
		{
			get {return _q_standard_exp;}
			set {_q_standard_exp = value;}
		}

		private int _q_senior_exp;
		public int q_senior_exp 
		{
			get {return _q_senior_exp;}
			set {_q_senior_exp = value;}
		}

		private int _q_jail_map;
		public int q_jail_map 
		{
			get {return _q_jail_map;}
			set {_q_jail_map = value;}
		}

		private int idx_q_jail_monster_name;
		private string _q_jail_monster_name;
		public string q_jail_monster_name 
		{
			get {return _q_jail_monster_name == null ? GetString(idx_q_jail_monster_name) : _q_jail_monster_name;}
			set {_q_jail_monster_name = value;}
		}

		private int idx_q_jail_monster_name_colour;
		private string _q_jail_monster_name_colour;
		public string q_jail_monster_name_colour 
		{
			get {return _q_jail_monster_name_colour == null ? GetString(idx_q_jail_monster_name_colour) : _q_jail_monster_name_colour;}
			set {_q_jail_monster_name_colour = value;}
		}


		/// <summary>
		/// Takes ints and string indexes in declaration order; reading writes only idx_ fields for
		/// text, so text set through a setter keeps precedence.
		/// </summary>
		protected override bool reading()
		{
			_q_monster_id = readInt();

			_q_map = readInt();

			idx_q_level = ReadStringIdx();

			idx_q_monster_name = ReadStringIdx();

			_q_recommend_defence = readInt();

			idx_q_recommend_special = ReadStringIdx();

			_q_recommend_level = readInt();

			idx_q_drop = ReadStringIdx();

			idx_q_exp = ReadStringIdx();

			idx_q_monster_coordinate = ReadStringIdx();

			_q_direction = readInt();

			idx_q_monster_name_colour = ReadStringIdx();

			_q_standard_attack = readInt();

			_q_standard_exp = readInt();

			_q_senior_exp = readInt();

			_q_jail_map = readInt();

			idx_q_jail_monster_name = ReadStringIdx();

			// Last column read; anything appended to the table is read after this.
			idx_q_jail_monster_name_colour = ReadStringIdx();
			// Returns true on every path.
			return true;
		}
	}
}
