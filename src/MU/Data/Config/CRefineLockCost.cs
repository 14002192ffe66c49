/*
 * Represents one row of the refine lock cost table: an id, a count and five text columns.
 * reading() stores the first two as integers and keeps only string indexes for the rest. Each text
 * property resolves its index through GetString when read, unless a value was assigned through its
 * setter.
 */
namespace MU.Data.Config {
	public class CRefineLockCost: CfgBean {
		public CRefineLockCost() {
		}
		public static string TableName = "q_refine_lock_cost";
		private int _q_id;
		public int q_id {
			set {
				_q_id = value;
			}
			get {
				return _q_id;
			}
		}
		private int _q_num;
		public int q_num {
			set {
				_q_num = value;
			}
			get {
				return _q_num;
			}
		}
		private int idx_q_cost;
		private string _q_cost;
		public string q_cost {
			set {
				_q_cost = value;
			}
			get {
				// Nothing is cached after the lookup, so each read with no assigned value calls
				// GetString again.
				return _q_cost == null ? GetString(idx_q_cost) : _q_cost;
			}
		}
		private int idx_q_need_item;
		private string _q_need_item;
		public string q_need_item {
			set {
				_q_need_item = value;
			}
			get {
				return _q_need_item == null ? GetString(idx_q_need_item) : _q_need_item;
			}
		}
		private int idx_q_higher_item;
		private string _q_higher_item;
		public string q_higher_item {
			set {
				_q_higher_item = value;
			}
			get {
				return _q_higher_item == null ? GetString(idx_q_higher_item) : _q_higher_item;
			}
		}
		private int idx_q_perfect_item;
		private string _q_perfect_item;
		public string q_perfect_item {
			set {
				_q_perfect_item = value;
			}
			get {
				return _q_perfect_item == null ? GetString(idx_q_perfect_item) : _q_perfect_item;
			}
		}
		private int idx_q_type_item;
		private string _q_type_item;
		public string q_type_item {
			set {
				_q_type_item = value;
			}
			get {
				return _q_type_item == null ? GetString(idx_q_type_item) : _q_type_item;
			}
		}
		protected override bool reading() {
			_q_id = readInt();
			_q_num = readInt();
			// From here on every column is a string index, read in the order the properties are
			// declared. The read calls take no position, so swapping two of these lines would
			// attach each text to the wrong property.
			idx_q_cost = ReadStringIdx();
			idx_q_need_item = ReadStringIdx();
			idx_q_higher_item = ReadStringIdx();
			idx_q_perfect_item = ReadStringIdx();
			idx_q_type_item = ReadStringIdx();
			return true;
		}
	}
}
