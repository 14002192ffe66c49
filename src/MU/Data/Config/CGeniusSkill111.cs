/*
 * Holds one row of the q_genius_skill111 table as a Bean whose twenty fields are serialized one by
 * one. writing() emits the values and reading() assigns them back in the same order, using
 * writeInt/readInt for ints and writeString/readString for strings, so a record written by one is
 * read back by the other. Unlike the CfgBean rows in this namespace, the strings here are written
 * inline rather than as indexes resolved later.
 */
namespace MU.Data.Config {
	public class CGeniusSkill111 : Bean {
		public CGeniusSkill111() {
		}

		/// <summary>
		/// Table name for this row type; it is a static field, so every instance shares it and it
		/// is not part of the serialized record.
		/// </summary>
		public static string TableName = "q_genius_skill111";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_skill_id;
		public int q_skill_id {
			get { return _q_skill_id; }
			set { _q_skill_id = value; }
		}
		private int _q_nextskill_id;
		public int q_nextskill_id {
			get { return _q_nextskill_id; }
			set { _q_nextskill_id = value; }
		}
		private int _q_job;
		public int q_job {
			get { return _q_job; }
			set { _q_job = value; }
		}
		private int _q_level;
		public int q_level {
			get { return _q_level; }
			set { _q_level = value; }
		}
		private int _q_first_type;
		public int q_first_type {
			get { return _q_first_type; }
			set { _q_first_type = value; }
		}
		private int _q_second_type;
		public int q_second_type {
			get { return _q_second_type; }
			set { _q_second_type = value; }
		}
		private string _q_name;
		public string q_name {
			get { return _q_name; }
			set { _q_name = value; }
		}
		private string _q_desc;
		public string q_desc {
			get { return _q_desc; }
			set { _q_desc = value; }
		}
		private int _q_skill_replace;
		public int q_skill_replace {
			get { return _q_skill_replace; }
			set { _q_skill_replace = value; }
		}
		private int _q_skill_approve;
		public int q_skill_approve {
			get { return _q_skill_approve; }
			set { _q_skill_approve = value; }
		}
		private int _q_cd;
		public int q_cd {
			get { return _q_cd; }
			set { _q_cd = value; }
		}
		private string _q_need_attribute_point;
		public string q_need_attribute_point {
			get { return _q_need_attribute_point; }
			set { _q_need_attribute_point = value; }
		}
		private int _q_cost_point;
		public int q_cost_point {
			get { return _q_cost_point; }
			set { _q_cost_point = value; }
		}
		private string _q_need_point;
		public string q_need_point {
			get { return _q_need_point; }
			set { _q_need_point = value; }
		}
		private string _q_need_genius;
		public string q_need_genius {
			get { return _q_need_genius; }
			set { _q_need_genius = value; }
		}
		private int _q_max_level;
		public int q_max_level {
			get { return _q_max_level; }
			set { _q_max_level = value; }
		}
		private int _q_x;
		public int q_x {
			get { return _q_x; }
			set { _q_x = value; }
		}
		private int _q_y;
		public int q_y {
			get { return _q_y; }
			set { _q_y = value; }
		}
		private string _q_icon;
		public string q_icon {
			get { return _q_icon; }
			set { _q_icon = value; }
		}

		/// <summary>
		/// Writes fourteen ints and six strings, interleaved exactly as reading() consumes them.
		/// Inserting, removing or reordering a field here without the same change in reading()
		/// shifts every later value into the wrong property.
		/// </summary>
		protected override bool writing() {
			writeInt( q_id);
			writeInt( q_skill_id);
			writeInt( q_nextskill_id);
			writeInt( q_job);
			writeInt( q_level);
			writeInt( q_first_type);
			writeInt( q_second_type);
			// The strings sit between int fields rather than after them, so the stream is not a
			// block of ints followed by a block of strings.
			writeString( q_name);
			writeString( q_desc);
			writeInt( q_skill_replace);
			writeInt( q_skill_approve);
			writeInt( q_cd);
			writeString( q_need_attribute_point);
			writeInt( q_cost_point);
			writeString( q_need_point);
			writeString( q_need_genius);
			writeInt( q_max_level);
			writeInt( q_x);
			writeInt( q_y);
			writeString( q_icon);
			return true;
		}

		/// <summary>
		/// Mirrors writing() call for call: each read advances the stream, so the order of these
		/// assignments is the record layout. The method always returns true, whatever values were
		/// read.
		/// </summary>
		protected override bool reading() {
			q_id = readInt();
			q_skill_id = readInt();
			q_nextskill_id = readInt();
			q_job = readInt();
			q_level = readInt();
			q_first_type = readInt();
			q_second_type = readInt();
			q_name = readString();
			q_desc = readString();
			q_skill_replace = readInt();
			q_skill_approve = readInt();
			q_cd = readInt();
			// q_need_attribute_point, q_need_point and q_need_genius are kept as raw strings; this
			// class does no parsing of their contents.
			q_need_attribute_point = readString();
			q_cost_point = readInt();
			q_need_point = readString();
			q_need_genius = readString();
			q_max_level = readInt();
			q_x = readInt();
			q_y = readInt();
			q_icon = readString();
			return true;
		}
	};
}
