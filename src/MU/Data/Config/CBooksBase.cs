/*
 * Holds one q_books_base record. reading() fills eight int columns directly and four text columns
 * as string indexes. Each text getter calls GetString with its index unless a non-null value was
 * set.
 */
namespace MU.Data.Config {
	public class CBooksBase : CfgBean {
		public CBooksBase() {
		}
		public static string TableName = "q_books_base";

		private int _q_id;
		public int q_id { 
			get {
				return _q_id;
			}
			set {
				_q_id = value;
			}
		}

		private int idx_q_name;
		private string _q_name;
		public string q_name { 
			get {
				return _q_name == null ? GetString(idx_q_name) : _q_name;
			}
			set {
				_q_name = value;
			}
		}

		private int _q_describe_type;
		public int q_describe_type { 
			get {
				return _q_describe_type;
			}
			set {
				_q_describe_type = value;
			}
		}

		private int _q_type;
		public int q_type { 
			get {
				return _q_type;
			}
			set {
				_q_type = value;
			}
		}

		private int _q_attr_type;
		public int q_attr_type { 
			get {
				return _q_attr_type;
			}
			set {
				_q_attr_type = value;
			}
		}

		/// <summary>
		/// q_attr is text even though q_attr_type is an int; the type column is read just before
		/// this index.
		/// </summary>
		private int idx_q_attr;
		private string _q_attr;
		public string q_attr { 
			get {
				return _q_attr == null ? GetString(idx_q_attr) : _q_attr;
			}
			set {
				_q_attr = value;
			}
		}

		private int idx_q_map_name;
		private string _q_map_name;
		public string q_map_name { 
			get {
				return _q_map_name == null ? GetString(idx_q_map_name) : _q_map_name;
			}
			set {
				_q_map_name = value;
			}
		}

		/// <summary>
		/// q_map_id is a separate int column from the text q_map_name, and it is read right after
		/// that name's index.
		/// </summary>
		private int _q_map_id;
		public int q_map_id { 
			get {
				return _q_map_id;
			}
			set {
				_q_map_id = value;
			}
		}

		private int _q_get_type;
		public int q_get_type { 
			get {
				return _q_get_type;
			}
			set {
				_q_get_type = value;
			}
		}

		private int _q_get_value;
		public int q_get_value { 
			get {
				return _q_get_value;
			}
			set {
				_q_get_value = value;
			}
		}

		private int idx_q_resourse;
		private string _q_resourse;
		public string q_resourse { 
			get {
				return _q_resourse == null ? GetString(idx_q_resourse) : _q_resourse;
			}
			set {
				_q_resourse = value;
			}
		}

		private int _q_points;
		public int q_points { 
			get {
				return _q_points;
			}
			set {
				_q_points = value;
			}
		}

		/// <summary>
		/// Reads id, the name index, three ints, two string indexes, three ints, the resource index
		/// and points, in that order. Each read advances the stream, so the sequence must mirror
		/// the record. Returns true.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_describe_type = readInt();
			_q_type = readInt();
			_q_attr_type = readInt();
			idx_q_attr = ReadStringIdx();
			idx_q_map_name = ReadStringIdx();
			_q_map_id = readInt();
			_q_get_type = readInt();
			_q_get_value = readInt();
			idx_q_resourse = ReadStringIdx();
			_q_points = readInt();
			return true;
		}
	} 
} 
