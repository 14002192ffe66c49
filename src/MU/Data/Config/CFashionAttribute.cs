/*
 * Maps one fashion-attribute row. reading() takes an integer id and a lock column, then five text
 * columns kept as string indexes (three attribute columns, effects and kind), then four integer
 * columns. Each string property returns its assigned value when non-null and otherwise looks up
 * its stored index with GetString. Nothing is cached, so repeated gets repeat the lookup.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_fashion_attribute" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CFashionAttribute : CfgBean {
		public CFashionAttribute() {
		}

		public static string TableName = "q_fashion_attribute";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_fashio_lock;
		public int q_fashio_lock {
			get { return _q_fashio_lock; }
			set { _q_fashio_lock = value; }
		}
		private int idx_q_fashion_attribute_1;
		private string _q_fashion_attribute_1;
		/// <summary>
		/// The three numbered attribute properties are independent columns, each with its own
		/// index, so an override on one leaves the other two resolving from the table.
		/// </summary>
		public string q_fashion_attribute_1 {
			get { return _q_fashion_attribute_1 == null ? GetString(idx_q_fashion_attribute_1) : _q_fashion_attribute_1; }
			set { _q_fashion_attribute_1 = value; }
		}
		private int idx_q_fashion_attribute_2;
		private string _q_fashion_attribute_2;
		public string q_fashion_attribute_2 {
			get { return _q_fashion_attribute_2 == null ? GetString(idx_q_fashion_attribute_2) : _q_fashion_attribute_2; }
			set { _q_fashion_attribute_2 = value; }
		}
		private int idx_q_fashion_attribute_3;
		private string _q_fashion_attribute_3;
		public string q_fashion_attribute_3 {
			get { return _q_fashion_attribute_3 == null ? GetString(idx_q_fashion_attribute_3) : _q_fashion_attribute_3; }
			set { _q_fashion_attribute_3 = value; }
		}
		private int idx_q_fashion_effects;
		private string _q_fashion_effects;
		public string q_fashion_effects {
			get { return _q_fashion_effects == null ? GetString(idx_q_fashion_effects) : _q_fashion_effects; }
			set { _q_fashion_effects = value; }
		}
		private int idx_q_fashion_kind;
		private string _q_fashion_kind;
		public string q_fashion_kind {
			get { return _q_fashion_kind == null ? GetString(idx_q_fashion_kind) : _q_fashion_kind; }
			set { _q_fashion_kind = value; }
		}
		private int _q_fashion_type;
		public int q_fashion_type {
			get { return _q_fashion_type; }
			set { _q_fashion_type = value; }
		}
		private int _q_need_item;
		public int q_need_item {
			get { return _q_need_item; }
			set { _q_need_item = value; }
		}
		private int _q_resolve_exp;
		public int q_resolve_exp {
			get { return _q_resolve_exp; }
			set { _q_resolve_exp = value; }
		}
		private int _q_show_type;
		public int q_show_type {
			get { return _q_show_type; }
			set { _q_show_type = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// Columns are consumed strictly in sequence, and the second read fills _q_fashio_lock.
			// Inserting a read anywhere shifts every later field by one column.
			_q_id = readInt();
			_q_fashio_lock = readInt();
			idx_q_fashion_attribute_1 = ReadStringIdx();
			idx_q_fashion_attribute_2 = ReadStringIdx();
			idx_q_fashion_attribute_3 = ReadStringIdx();
			idx_q_fashion_effects = ReadStringIdx();
			idx_q_fashion_kind = ReadStringIdx();
			// From here to the end only integer columns remain, read into their fields with no
			// index step.
			_q_fashion_type = readInt();
			_q_need_item = readInt();
			_q_resolve_exp = readInt();
			_q_show_type = readInt();
			return true;
		}
	}
}
