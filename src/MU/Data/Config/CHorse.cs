/*
 * Holds one horse config row read from binary table data. reading() stores the int columns
 * directly and keeps only a string-table index for each of the four string columns. The getters
 * turn that index into text through GetString unless a setter has stored a value, and setting the
 * value back to null restores the lookup. Each read in reading() takes the next value in the data,
 * so the reads must stay in the exact order the columns were written.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_horse" table. The first column (horse_id) is the key the table is read by.
	/// </summary>
	public class CHorse : CfgBean {
		public CHorse() {
		}

		public static string TableName = "q_horse";

		/// <summary>
		/// Stays 0 until reading() runs, so before that the horse_id getter would ask GetString for
		/// index 0.
		/// </summary>
		private int idx_horse_id;
		private string _horse_id;
		public string horse_id {
			// The looked-up text is not cached: _horse_id stays null, so every get calls GetString
			// again.
			get { return _horse_id == null ? GetString(idx_horse_id) : _horse_id; }
			set { _horse_id = value; }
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
		private int _horse_item_id;
		public int horse_item_id {
			get { return _horse_item_id; }
			set { _horse_item_id = value; }
		}
		private int _q_attack;
		public int q_attack {
			get { return _q_attack; }
			set { _q_attack = value; }
		}
		private int idx_q_condition;
		private string _q_condition;
		public string q_condition {
			get { return _q_condition == null ? GetString(idx_q_condition) : _q_condition; }
			set { _q_condition = value; }
		}
		private int _q_defense;
		public int q_defense {
			get { return _q_defense; }
			set { _q_defense = value; }
		}
		private int _q_fighting_capacity;
		public int q_fighting_capacity {
			get { return _q_fighting_capacity; }
			set { _q_fighting_capacity = value; }
		}
		private int _q_horse_exp;
		public int q_horse_exp {
			get { return _q_horse_exp; }
			set { _q_horse_exp = value; }
		}
		private int _q_horse_stand;
		public int q_horse_stand {
			get { return _q_horse_stand; }
			set { _q_horse_stand = value; }
		}
		private int _q_layer;
		public int q_layer {
			get { return _q_layer; }
			set { _q_layer = value; }
		}
		private int _q_maxHp;
		public int q_maxHp {
			get { return _q_maxHp; }
			set { _q_maxHp = value; }
		}
		private int _q_model_unlock;
		public int q_model_unlock {
			get { return _q_model_unlock; }
			set { _q_model_unlock = value; }
		}
		private int idx_q_skill;
		private string _q_skill;
		public string q_skill {
			get { return _q_skill == null ? GetString(idx_q_skill) : _q_skill; }
			set { _q_skill = value; }
		}
		private int _q_speed;
		public int q_speed {
			get { return _q_speed; }
			set { _q_speed = value; }
		}
		private int _q_up_item_id;
		public int q_up_item_id {
			get { return _q_up_item_id; }
			set { _q_up_item_id = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// Column order here is the data order. Moving, adding or dropping one read shifts
			// every later column onto the wrong field. Using readInt where ReadStringIdx belongs
			// reads that column as the wrong kind of value.
			idx_horse_id = ReadStringIdx();
			idx_q_name = ReadStringIdx();
			_q_level = readInt();
			_horse_item_id = readInt();
			_q_attack = readInt();
			idx_q_condition = ReadStringIdx();
			_q_defense = readInt();
			_q_fighting_capacity = readInt();
			_q_horse_exp = readInt();
			_q_horse_stand = readInt();
			_q_layer = readInt();
			_q_maxHp = readInt();
			_q_model_unlock = readInt();
			idx_q_skill = ReadStringIdx();
			_q_speed = readInt();
			_q_up_item_id = readInt();
			// Always reports success, and the row values are not validated.
			return true;
		}
	}
}
