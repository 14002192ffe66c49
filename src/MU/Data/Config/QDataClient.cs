/*
 * Defines one row class per config table, each deriving from CfgBean and filling itself in an
 * overridden reading() that pulls values in a fixed column order through the inherited readInt and
 * ReadStringIdx. Integer columns are stored directly, while each string column keeps only the
 * index returned by ReadStringIdx and resolves it through GetString on each property read. A
 * setter can override that lookup by storing a non-null string, after which the getter returns the
 * stored value instead. The public static TableName on each class holds its table name. The read
 * order in reading() must match the column order of the data it consumes.
 */
#pragma warning disable 414
using UnityEngine;

namespace MU.Data.Config {
	/// <summary>
	/// Row type for the table named in TableName, with one integer column followed by three string
	/// columns.
	/// </summary>
	public class CCreatRole : CfgBean {
		public CCreatRole() {}

		/// <summary>
		/// Public and not readonly, so callers can reassign it and change the table name for every
		/// instance.
		/// </summary>
		public static string TableName = "q_creat_role";
		private int _q_id;
		public int q_id {
			get { return this._q_id; }
			set { this._q_id = value; }
		}
		private int idx_q_job;
		/// <summary>
		/// Stays null after reading(), which keeps the getter resolving the stored index until a
		/// setter supplies a value.
		/// </summary>
		private string _q_job;
		public string q_job {
			get {
				// Resolved on every get rather than cached, so each read calls GetString again
				// until a non-null value is set.
				return this._q_job == null ? GetString(this.idx_q_job) : this._q_job;
			}
			// Setting null restores the lookup: the getter sees _q_job == null and goes back to
			// GetString(idx_q_job).
			set { this._q_job = value; }
		}
		private int idx_q_describe;
		private string _q_describe;
		public string q_describe {
			get {
				return this._q_describe == null ? GetString(this.idx_q_describe) : this._q_describe;
			}
			set { this._q_describe = value; }
		}
		private int idx_q_skill;
		private string _q_skill;
		public string q_skill {
			get {
				return this._q_skill == null ? GetString(this.idx_q_skill) : this._q_skill;
			}
			set { this._q_skill = value; }
		}
		/// <summary>
		/// Reads exactly one int and three string indices in declaration order. Swapping two reads
		/// would put a string index into an int column or pair the wrong index with a property. It
		/// returns true on every path, because nothing here checks the values read.
		/// </summary>
		protected override bool reading() {
			this._q_id = this.readInt();
			this.idx_q_job = this.ReadStringIdx();
			this.idx_q_describe = this.ReadStringIdx();
			this.idx_q_skill = this.ReadStringIdx();
			return true;
		}
	}
}

namespace MU.Data.Config {
	/// <summary>
	/// Row type whose only string column, q_reward, is held as an index. The other five columns are
	/// plain integers.
	/// </summary>
	public class CDiamond : CfgBean {
		public CDiamond() {}

		public static string TableName = "q_diamond";
		private int _q_id;
		public int q_id {
			get { return this._q_id; }
			set { this._q_id = value; }
		}
		private int _q_type;
		public int q_type {
			get { return this._q_type; }
			set { this._q_type = value; }
		}
		/// <summary>
		/// Holds the raw index from ReadStringIdx, which is used only when _q_reward is null.
		/// </summary>
		private int idx_q_reward;
		private string _q_reward;
		public string q_reward {
			get {
				return this._q_reward == null ? GetString(this.idx_q_reward) : this._q_reward;
			}
			set { this._q_reward = value; }
		}
		private int _q_probability;
		public int q_probability {
			get { return this._q_probability; }
			set { this._q_probability = value; }
		}
		private int _q_log;
		public int q_log {
			get { return this._q_log; }
			set { this._q_log = value; }
		}
		private int _q_notice;
		public int q_notice {
			get { return this._q_notice; }
			set { this._q_notice = value; }
		}
		/// <summary>
		/// Column order is id, type, reward index, then three ints. Inserting a read anywhere
		/// shifts every later field by one column.
		/// </summary>
		protected override bool reading() {
			this._q_id = this.readInt();
			this._q_type = this.readInt();
			this.idx_q_reward = this.ReadStringIdx();
			this._q_probability = this.readInt();
			this._q_log = this.readInt();
			this._q_notice = this.readInt();
			return true;
		}
	}
}

namespace MU.Data.Config {
	/// <summary>
	/// Row type with four integer columns followed by one string column, q_attr, which is resolved
	/// lazily like the other string properties.
	/// </summary>
	public class CDiamondLevel : CfgBean {
		public CDiamondLevel() {}

		public static string TableName = "q_diamond_level";
		private int _q_id;
		public int q_id {
			get { return this._q_id; }
			set { this._q_id = value; }
		}
		private int _q_level;
		public int q_level {
			get { return this._q_level; }
			set { this._q_level = value; }
		}
		private int _q_type;
		public int q_type {
			get { return this._q_type; }
			set { this._q_type = value; }
		}
		private int _q_cost_money;
		public int q_cost_money {
			get { return this._q_cost_money; }
			set { this._q_cost_money = value; }
		}
		private int idx_q_attr;
		private string _q_attr;
		public string q_attr {
			get {
				return this._q_attr == null ? GetString(this.idx_q_attr) : this._q_attr;
			}
			set { this._q_attr = value; }
		}
		/// <summary>
		/// The string index is read last, so the four integer reads must come first for the columns
		/// to line up.
		/// </summary>
		protected override bool reading() {
			this._q_id = this.readInt();
			this._q_level = this.readInt();
			this._q_type = this.readInt();
			this._q_cost_money = this.readInt();
			this.idx_q_attr = this.ReadStringIdx();
			return true;
		}
	}
}

namespace MU.Data.Config {
	/// <summary>
	/// Unlike the other classes here, this row's q_id is a string, so its key is resolved through
	/// GetString and not read as an int.
	/// </summary>
	public class CDragonGrade : CfgBean {
		public CDragonGrade() {}

		public static string TableName = "q_dragon_grade";
		/// <summary>
		/// The key is stored as an index. Two rows compare equal on q_id only after their indices
		/// are resolved to strings.
		/// </summary>
		private int idx_q_id;
		private string _q_id;
		public string q_id {
			get {
				return this._q_id == null ? GetString(this.idx_q_id) : this._q_id;
			}
			set { this._q_id = value; }
		}
		private int _q_dragon_id;
		public int q_dragon_id {
			get { return this._q_dragon_id; }
			set { this._q_dragon_id = value; }
		}
		private int _q_grade;
		public int q_grade {
			get { return this._q_grade; }
			set { this._q_grade = value; }
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			get {
				return this._q_name == null ? GetString(this.idx_q_name) : this._q_name;
			}
			set { this._q_name = value; }
		}
		private int idx_q_dragon_unlock;
		private string _q_dragon_unlock;
		public string q_dragon_unlock {
			get {
				return this._q_dragon_unlock == null ? GetString(this.idx_q_dragon_unlock) : this._q_dragon_unlock;
			}
			set { this._q_dragon_unlock = value; }
		}
		private int _q_dragon_core;
		public int q_dragon_core {
			get { return this._q_dragon_core; }
			set { this._q_dragon_core = value; }
		}
		private int idx_q_need_item;
		private string _q_need_item;
		public string q_need_item {
			get {
				return this._q_need_item == null ? GetString(this.idx_q_need_item) : this._q_need_item;
			}
			set { this._q_need_item = value; }
		}
		private int idx_q_attributes_client;
		private string _q_attributes_client;
		public string q_attributes_client {
			get {
				return this._q_attributes_client == null ? GetString(this.idx_q_attributes_client) : this._q_attributes_client;
			}
			set { this._q_attributes_client = value; }
		}
		private int idx_q_resource;
		private string _q_resource;
		public string q_resource {
			get {
				return this._q_resource == null ? GetString(this.idx_q_resource) : this._q_resource;
			}
			set { this._q_resource = value; }
		}
		private int idx_q_head_icon;
		private string _q_head_icon;
		public string q_head_icon {
			get {
				return this._q_head_icon == null ? GetString(this.idx_q_head_icon) : this._q_head_icon;
			}
			set { this._q_head_icon = value; }
		}
		private int _q_ui_pos1;
		public int q_ui_pos1 {
			get { return this._q_ui_pos1; }
			set { this._q_ui_pos1 = value; }
		}
		private int _q_broadcast;
		public int q_broadcast {
			get { return this._q_broadcast; }
			set { this._q_broadcast = value; }
		}
		private int idx_q_skill;
		private string _q_skill;
		public string q_skill {
			get {
				return this._q_skill == null ? GetString(this.idx_q_skill) : this._q_skill;
			}
			set { this._q_skill = value; }
		}
		private int idx_q_skill_client;
		private string _q_skill_client;
		public string q_skill_client {
			get {
				return this._q_skill_client == null ? GetString(this.idx_q_skill_client) : this._q_skill_client;
			}
			set { this._q_skill_client = value; }
		}
		private int idx_q_action;
		private string _q_action;
		public string q_action {
			get {
				return this._q_action == null ? GetString(this.idx_q_action) : this._q_action;
			}
			set { this._q_action = value; }
		}
		/// <summary>
		/// Fifteen reads, in the order the properties are declared, mixing string indices and ints.
		/// The first read is a string index, not an int as in the other classes, so reusing another
		/// class's read pattern here would misalign every column.
		/// </summary>
		protected override bool reading() {
			this.idx_q_id = this.ReadStringIdx();
			this._q_dragon_id = this.readInt();
			this._q_grade = this.readInt();
			this.idx_q_name = this.ReadStringIdx();
			this.idx_q_dragon_unlock = this.ReadStringIdx();
			this._q_dragon_core = this.readInt();
			this.idx_q_need_item = this.ReadStringIdx();
			this.idx_q_attributes_client = this.ReadStringIdx();
			this.idx_q_resource = this.ReadStringIdx();
			this.idx_q_head_icon = this.ReadStringIdx();
			this._q_ui_pos1 = this.readInt();
			this._q_broadcast = this.readInt();
			this.idx_q_skill = this.ReadStringIdx();
			this.idx_q_skill_client = this.ReadStringIdx();
			this.idx_q_action = this.ReadStringIdx();
			return true;
		}
	}
}

namespace MU.Data.Config {
	/// <summary>
	/// Row type with thirteen columns: an int id, five string columns, four ints, one string
	/// column, and two trailing ints.
	/// </summary>
	public class CDragonSkill : CfgBean {
		public CDragonSkill() {}

		public static string TableName = "q_dragon_skill";
		private int _q_id;
		public int q_id {
			get { return this._q_id; }
			set { this._q_id = value; }
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			get {
				return this._q_name == null ? GetString(this.idx_q_name) : this._q_name;
			}
			set { this._q_name = value; }
		}
		private int idx_q_desc;
		private string _q_desc;
		public string q_desc {
			get {
				return this._q_desc == null ? GetString(this.idx_q_desc) : this._q_desc;
			}
			set { this._q_desc = value; }
		}
		private int idx_q_tips;
		private string _q_tips;
		public string q_tips {
			get {
				return this._q_tips == null ? GetString(this.idx_q_tips) : this._q_tips;
			}
			set { this._q_tips = value; }
		}
		private int idx_q_txt;
		private string _q_txt;
		public string q_txt {
			get {
				return this._q_txt == null ? GetString(this.idx_q_txt) : this._q_txt;
			}
			set { this._q_txt = value; }
		}
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {
			get {
				return this._q_icon == null ? GetString(this.idx_q_icon) : this._q_icon;
			}
			set { this._q_icon = value; }
		}
		private int _q_role_type_client;
		public int q_role_type_client {
			get { return this._q_role_type_client; }
			set { this._q_role_type_client = value; }
		}
		private int _q_use_type_client;
		public int q_use_type_client {
			get { return this._q_use_type_client; }
			set { this._q_use_type_client = value; }
		}
		private int _q_mp_client;
		public int q_mp_client {
			get { return this._q_mp_client; }
			set { this._q_mp_client = value; }
		}
		private int _q_type;
		public int q_type {
			get { return this._q_type; }
			set { this._q_type = value; }
		}
		/// <summary>
		/// A string column placed between the integer columns q_type and q_cd. Its position in
		/// reading() has to match this placement.
		/// </summary>
		private int idx_q_value;
		private string _q_value;
		public string q_value {
			get {
				return this._q_value == null ? GetString(this.idx_q_value) : this._q_value;
			}
			set { this._q_value = value; }
		}
		private int _q_cd;
		public int q_cd {
			get { return this._q_cd; }
			set { this._q_cd = value; }
		}
		private int _q_pos;
		public int q_pos {
			get { return this._q_pos; }
			set { this._q_pos = value; }
		}
		/// <summary>
		/// Order is int, five string indices, four ints, one string index, two ints. For example,
		/// moving the q_value read after the q_cd read would store the cd value as a string index
		/// and the string index as cd.
		/// </summary>
		protected override bool reading() {
			this._q_id = this.readInt();
			this.idx_q_name = this.ReadStringIdx();
			this.idx_q_desc = this.ReadStringIdx();
			this.idx_q_tips = this.ReadStringIdx();
			this.idx_q_txt = this.ReadStringIdx();
			this.idx_q_icon = this.ReadStringIdx();
			this._q_role_type_client = this.readInt();
			this._q_use_type_client = this.readInt();
			this._q_mp_client = this.readInt();
			this._q_type = this.readInt();
			this.idx_q_value = this.ReadStringIdx();
			this._q_cd = this.readInt();
			this._q_pos = this.readInt();
			return true;
		}
	}
}
