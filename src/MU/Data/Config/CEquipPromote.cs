/*
 * Maps one promotion row. reading() fills two leading string indexes, six integer columns and two
 * trailing string indexes. Each string property resolves its index through GetString on every read
 * unless a non-null value was assigned.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_equip_promote" table. The first column (q_part_type_level) is the key the table is read by.
	/// </summary>
	public class CEquipPromote : CfgBean {
		public CEquipPromote() {
		}

		public static string TableName = "q_equip_promote";

		private int idx_q_part_type_level;
		private string _q_part_type_level;
		/// <summary>
		/// The row key is a text column, so reading it goes through GetString on each access.
		/// Assigning a value here changes the returned key without changing idx_q_part_type_level.
		/// </summary>
		public string q_part_type_level {
			get { return _q_part_type_level == null ? GetString(idx_q_part_type_level) : _q_part_type_level; }
			set { _q_part_type_level = value; }
		}
		private int idx_q_consume;
		private string _q_consume;
		public string q_consume {
			get { return _q_consume == null ? GetString(idx_q_consume) : _q_consume; }
			set { _q_consume = value; }
		}
		private int _q_diamonds_tips;
		public int q_diamonds_tips {
			get { return _q_diamonds_tips; }
			set { _q_diamonds_tips = value; }
		}
		private int _q_fail_reduce;
		public int q_fail_reduce {
			get { return _q_fail_reduce; }
			set { _q_fail_reduce = value; }
		}
		private int _q_stage;
		public int q_stage {
			get { return _q_stage; }
			set { _q_stage = value; }
		}
		private int _q_success_client;
		public int q_success_client {
			get { return _q_success_client; }
			set { _q_success_client = value; }
		}
		private int _q_success_diamonds;
		public int q_success_diamonds {
			get { return _q_success_diamonds; }
			set { _q_success_diamonds = value; }
		}
		private int _q_tips;
		public int q_tips {
			get { return _q_tips; }
			set { _q_tips = value; }
		}
		private int idx_q_up;
		private string _q_up;
		public string q_up {
			get { return _q_up == null ? GetString(idx_q_up) : _q_up; }
			set { _q_up = value; }
		}
		private int idx_q_up_client;
		private string _q_up_client;
		public string q_up_client {
			get { return _q_up_client == null ? GetString(idx_q_up_client) : _q_up_client; }
			set { _q_up_client = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// The key is read first, as a string index. The order of these ten calls must match
			// the column order, or every later field shifts.
			idx_q_part_type_level = ReadStringIdx();
			idx_q_consume = ReadStringIdx();
			_q_diamonds_tips = readInt();
			_q_fail_reduce = readInt();
			_q_stage = readInt();
			_q_success_client = readInt();
			_q_success_diamonds = readInt();
			_q_tips = readInt();
			// q_up and q_up_client are the last two columns, both taken as indexes after the six
			// integers.
			idx_q_up = ReadStringIdx();
			idx_q_up_client = ReadStringIdx();
			return true;
		}
	}
}
