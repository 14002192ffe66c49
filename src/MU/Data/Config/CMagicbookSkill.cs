/*
 * Holds one magic book skill row whose key column, q_model_lv, is a string rather than an int, so
 * the key itself is resolved through GetString. reading() stores five int columns directly and
 * keeps six string columns as string-table indices. The getters look these up unless a setter has
 * supplied text. The eleven reads follow the data's column order.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_magicbook_skill" table. The first column (q_model_lv) is the key the table is read by.
	/// </summary>
	public class CMagicbookSkill : CfgBean {
		public CMagicbookSkill() {
		}

		public static string TableName = "q_magicbook_skill";

		private int idx_q_model_lv;
		private string _q_model_lv;
		public string q_model_lv {
			// The key text is looked up when this getter runs, not during reading(). It therefore
			// reflects whatever GetString returns at the time of the call.
			get { return _q_model_lv == null ? GetString(idx_q_model_lv) : _q_model_lv; }
			set { _q_model_lv = value; }
		}
		private int _cd;
		public int cd {
			get { return _cd; }
			set { _cd = value; }
		}
		private int idx_common_value;
		private string _common_value;
		public string common_value {
			get { return _common_value == null ? GetString(idx_common_value) : _common_value; }
			set { _common_value = value; }
		}
		private int idx_icon_id;
		private string _icon_id;
		public string icon_id {
			get { return _icon_id == null ? GetString(idx_icon_id) : _icon_id; }
			set { _icon_id = value; }
		}
		/// <summary>
		/// This is an int here, unlike the string column of the same name in CItem.
		/// </summary>
		private int _q_is_precious;
		public int q_is_precious {
			get { return _q_is_precious; }
			set { _q_is_precious = value; }
		}
		private int _q_show;
		public int q_show {
			get { return _q_show; }
			set { _q_show = value; }
		}
		private int _skill_id;
		public int skill_id {
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private int _skill_lv;
		public int skill_lv {
			get { return _skill_lv; }
			set { _skill_lv = value; }
		}
		private int idx_skillname;
		private string _skillname;
		public string skillname {
			get { return _skillname == null ? GetString(idx_skillname) : _skillname; }
			set { _skillname = value; }
		}
		private int idx_study_lv;
		private string _study_lv;
		public string study_lv {
			get { return _study_lv == null ? GetString(idx_study_lv) : _study_lv; }
			set { _study_lv = value; }
		}
		private int idx_tips;
		private string _tips;
		public string tips {
			get { return _tips == null ? GetString(idx_tips) : _tips; }
			set { _tips = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// The first read is the string key, so it uses ReadStringIdx. Changing it to readInt
			// would read the key as a number instead of an index, and the fields after it depend
			// on this order.
			idx_q_model_lv = ReadStringIdx();
			_cd = readInt();
			idx_common_value = ReadStringIdx();
			idx_icon_id = ReadStringIdx();
			_q_is_precious = readInt();
			_q_show = readInt();
			_skill_id = readInt();
			_skill_lv = readInt();
			idx_skillname = ReadStringIdx();
			idx_study_lv = ReadStringIdx();
			idx_tips = ReadStringIdx();
			// Always true.
			return true;
		}
	}
}
