/*
 * Holds one magic book quality row. reading() stores nine int columns directly and five string
 * columns as string-table indices. The string getters turn an index into text through GetString
 * unless a setter has stored a value. The fourteen reads must stay in the column order of the
 * data, since each one consumes the next value.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_magicbook_quality" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CMagicbookQuality : CfgBean {
		public CMagicbookQuality() {
		}

		/// <summary>
		/// Static and writable, so one assignment changes it for every user of
		/// CMagicbookQuality.TableName.
		/// </summary>
		public static string TableName = "q_magicbook_quality";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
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
		private int _q_break_attributes;
		public int q_break_attributes {
			get { return _q_break_attributes; }
			set { _q_break_attributes = value; }
		}
		private int idx_q_condition;
		private string _q_condition;
		public string q_condition {
			get { return _q_condition == null ? GetString(idx_q_condition) : _q_condition; }
			set { _q_condition = value; }
		}
		private int _q_exp;
		public int q_exp {
			get { return _q_exp; }
			set { _q_exp = value; }
		}
		private int _q_model_unlock;
		public int q_model_unlock {
			get { return _q_model_unlock; }
			set { _q_model_unlock = value; }
		}
		private int idx_q_name_resource;
		private string _q_name_resource;
		public string q_name_resource {
			get { return _q_name_resource == null ? GetString(idx_q_name_resource) : _q_name_resource; }
			set { _q_name_resource = value; }
		}
		private int _q_new;
		public int q_new {
			get { return _q_new; }
			set { _q_new = value; }
		}
		/// <summary>
		/// q_resmodel is a string column, while q_resmodel_ui beside it is an int, so the two are
		/// read with different methods.
		/// </summary>
		private int idx_q_resmodel;
		private string _q_resmodel;
		public string q_resmodel {
			// Assigning a string here replaces the text for this row object only. Other rows and
			// the string table are untouched.
			get { return _q_resmodel == null ? GetString(idx_q_resmodel) : _q_resmodel; }
			set { _q_resmodel = value; }
		}
		private int _q_resmodel_ui;
		public int q_resmodel_ui {
			get { return _q_resmodel_ui; }
			set { _q_resmodel_ui = value; }
		}
		private int idx_q_skill;
		private string _q_skill;
		public string q_skill {
			get { return _q_skill == null ? GetString(idx_q_skill) : _q_skill; }
			set { _q_skill = value; }
		}
		private int _q_star;
		public int q_star {
			get { return _q_star; }
			set { _q_star = value; }
		}
		private int _q_steplv;
		public int q_steplv {
			get { return _q_steplv; }
			set { _q_steplv = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// There is one read per column, in data order. Each readInt or ReadStringIdx call must
			// match the type of the column at that position.
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_level = readInt();
			_q_break_attributes = readInt();
			idx_q_condition = ReadStringIdx();
			_q_exp = readInt();
			_q_model_unlock = readInt();
			idx_q_name_resource = ReadStringIdx();
			_q_new = readInt();
			idx_q_resmodel = ReadStringIdx();
			_q_resmodel_ui = readInt();
			idx_q_skill = ReadStringIdx();
			_q_star = readInt();
			_q_steplv = readInt();
			// Always returns true.
			return true;
		}
	}
}
