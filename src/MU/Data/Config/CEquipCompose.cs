/*
 * Holds one row of the equipment compose table as typed fields. reading() takes the columns in a
 * fixed order, storing integer columns directly and keeping only an index for each text column.
 * The matching property turns that index into a string through GetString when it is read. A value
 * assigned through a property setter takes precedence over the stored index until the property is
 * set back to null. The index fields stay 0 until reading() has run.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_equip_compose" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CEquipCompose : CfgBean {
		public CEquipCompose() {
		}

		/// <summary>
		/// Static and not readonly, so one value is shared by every instance and any code can
		/// reassign it.
		/// </summary>
		public static string TableName = "q_equip_compose";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_level;
		public int q_level {
			get { return _q_level; }
			set { _q_level = value; }
		}
		private int idx_compose_icon;
		private string _compose_icon;
		/// <summary>
		/// The looked-up string is not stored back into _compose_icon, so each get calls GetString
		/// again. For example, with idx_compose_icon 7 and no override, every read returns
		/// GetString(7); after compose_icon = "x", reads return "x" until it is set to null.
		/// </summary>
		public string compose_icon {
			get { return _compose_icon == null ? GetString(idx_compose_icon) : _compose_icon; }
			set { _compose_icon = value; }
		}
		private int idx_item_name;
		private string _item_name;
		public string item_name {
			get { return _item_name == null ? GetString(idx_item_name) : _item_name; }
			set { _item_name = value; }
		}
		private int idx_item_type;
		private string _item_type;
		public string item_type {
			get { return _item_type == null ? GetString(idx_item_type) : _item_type; }
			set { _item_type = value; }
		}
		private int idx_other_result_items_client;
		private string _other_result_items_client;
		public string other_result_items_client {
			get { return _other_result_items_client == null ? GetString(idx_other_result_items_client) : _other_result_items_client; }
			set { _other_result_items_client = value; }
		}
		private int _q_dungeonid;
		public int q_dungeonid {
			get { return _q_dungeonid; }
			set { _q_dungeonid = value; }
		}
		private int idx_q_txt;
		private string _q_txt;
		public string q_txt {
			get { return _q_txt == null ? GetString(idx_q_txt) : _q_txt; }
			set { _q_txt = value; }
		}
		private int _success_percent;
		public int success_percent {
			get { return _success_percent; }
			set { _success_percent = value; }
		}
		private int _tabs_type;
		public int tabs_type {
			get { return _tabs_type; }
			set { _tabs_type = value; }
		}
		private int idx_use_item;
		private string _use_item;
		public string use_item {
			get { return _use_item == null ? GetString(idx_use_item) : _use_item; }
			set { _use_item = value; }
		}
		private int idx_use_not_sign_item;
		private string _use_not_sign_item;
		public string use_not_sign_item {
			get { return _use_not_sign_item == null ? GetString(idx_use_not_sign_item) : _use_not_sign_item; }
			set { _use_not_sign_item = value; }
		}
		private int _use_not_sign_item_client;
		public int use_not_sign_item_client {
			get { return _use_not_sign_item_client; }
			set { _use_not_sign_item_client = value; }
		}
		private int idx_use_not_sign_item_id;
		private string _use_not_sign_item_id;
		public string use_not_sign_item_id {
			get { return _use_not_sign_item_id == null ? GetString(idx_use_not_sign_item_id) : _use_not_sign_item_id; }
			set { _use_not_sign_item_id = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// Each call takes the next column, so this sequence must match the table's column
			// order. Moving or dropping one line shifts every later field onto the wrong column.
			_q_id = readInt();
			_q_level = readInt();
			idx_compose_icon = ReadStringIdx();
			idx_item_name = ReadStringIdx();
			idx_item_type = ReadStringIdx();
			idx_other_result_items_client = ReadStringIdx();
			_q_dungeonid = readInt();
			idx_q_txt = ReadStringIdx();
			_success_percent = readInt();
			_tabs_type = readInt();
			idx_use_item = ReadStringIdx();
			idx_use_not_sign_item = ReadStringIdx();
			// This column is an integer read between two string columns, so it keeps its value
			// directly rather than an index, unlike use_not_sign_item and use_not_sign_item_id.
			_use_not_sign_item_client = readInt();
			idx_use_not_sign_item_id = ReadStringIdx();
			return true;
		}
	}
}
