/*
 * Holds one q_bianqiang_capacity record: an integer id, thirteen text columns named
 * q_fighting_capacity with suffixes 4 and 6 through 17, and seven integer score columns named D
 * through SSS. reading() fills them from the CfgBean stream in record order. Text columns keep
 * only an index, and each getter calls GetString with it unless a setter has stored a non-null
 * string. There is no q_fighting_capacity5 property.
 */
namespace MU.Data.Config {
	public class CBianqiangCapacity : CfgBean {
		public CBianqiangCapacity() {
		}
		public static string TableName = "q_bianqiang_capacity";

		private int _q_id;
		public int q_id { 
			get {
				return _q_id;
			}
			set {
				_q_id = value;
			}
		}

		/// <summary>
		/// As with every text column here, the index is set once in reading(). The string field
		/// stays null until assigned, so each get goes to GetString again and nothing is cached.
		/// </summary>
		private int idx_q_fighting_capacity4;
		private string _q_fighting_capacity4;
		public string q_fighting_capacity4 { 
			get {
				return _q_fighting_capacity4 == null ? GetString(idx_q_fighting_capacity4) : _q_fighting_capacity4;
			}
			set {
				_q_fighting_capacity4 = value;
			}
		}

		private int idx_q_fighting_capacity6;
		private string _q_fighting_capacity6;
		public string q_fighting_capacity6 { 
			get {
				return _q_fighting_capacity6 == null ? GetString(idx_q_fighting_capacity6) : _q_fighting_capacity6;
			}
			set {
				_q_fighting_capacity6 = value;
			}
		}

		private int idx_q_fighting_capacity7;
		private string _q_fighting_capacity7;
		public string q_fighting_capacity7 { 
			get {
				return _q_fighting_capacity7 == null ? GetString(idx_q_fighting_capacity7) : _q_fighting_capacity7;
			}
			set {
				_q_fighting_capacity7 = value;
			}
		}

		private int idx_q_fighting_capacity8;
		private string _q_fighting_capacity8;
		public string q_fighting_capacity8 { 
			get {
				return _q_fighting_capacity8 == null ? GetString(idx_q_fighting_capacity8) : _q_fighting_capacity8;
			}
			set {
				_q_fighting_capacity8 = value;
			}
		}

		private int idx_q_fighting_capacity9;
		private string _q_fighting_capacity9;
		public string q_fighting_capacity9 { 
			get {
				return _q_fighting_capacity9 == null ? GetString(idx_q_fighting_capacity9) : _q_fighting_capacity9;
			}
			set {
				_q_fighting_capacity9 = value;
			}
		}

		private int idx_q_fighting_capacity10;
		private string _q_fighting_capacity10;
		public string q_fighting_capacity10 { 
			get {
				return _q_fighting_capacity10 == null ? GetString(idx_q_fighting_capacity10) : _q_fighting_capacity10;
			}
			set {
				_q_fighting_capacity10 = value;
			}
		}

		private int idx_q_fighting_capacity11;
		private string _q_fighting_capacity11;
		public string q_fighting_capacity11 { 
			get {
				return _q_fighting_capacity11 == null ? GetString(idx_q_fighting_capacity11) : _q_fighting_capacity11;
			}
			set {
				_q_fighting_capacity11 = value;
			}
		}

		private int idx_q_fighting_capacity12;
		private string _q_fighting_capacity12;
		public string q_fighting_capacity12 { 
			get {
				return _q_fighting_capacity12 == null ? GetString(idx_q_fighting_capacity12) : _q_fighting_capacity12;
			}
			set {
				_q_fighting_capacity12 = value;
			}
		}

		private int idx_q_fighting_capacity13;
		private string _q_fighting_capacity13;
		public string q_fighting_capacity13 { 
			get {
				return _q_fighting_capacity13 == null ? GetString(idx_q_fighting_capacity13) : _q_fighting_capacity13;
			}
			set {
				_q_fighting_capacity13 = value;
			}
		}

		/// <summary>
		/// Declared and read before capacity14, because the stream holds column 15 ahead of column
		/// 14.
		/// </summary>
		private int idx_q_fighting_capacity15;
		private string _q_fighting_capacity15;
		public string q_fighting_capacity15 { 
			get {
				return _q_fighting_capacity15 == null ? GetString(idx_q_fighting_capacity15) : _q_fighting_capacity15;
			}
			set {
				_q_fighting_capacity15 = value;
			}
		}

		private int idx_q_fighting_capacity14;
		private string _q_fighting_capacity14;
		public string q_fighting_capacity14 { 
			get {
				return _q_fighting_capacity14 == null ? GetString(idx_q_fighting_capacity14) : _q_fighting_capacity14;
			}
			set {
				_q_fighting_capacity14 = value;
			}
		}

		private int idx_q_fighting_capacity16;
		private string _q_fighting_capacity16;
		public string q_fighting_capacity16 { 
			get {
				return _q_fighting_capacity16 == null ? GetString(idx_q_fighting_capacity16) : _q_fighting_capacity16;
			}
			set {
				_q_fighting_capacity16 = value;
			}
		}

		private int idx_q_fighting_capacity17;
		private string _q_fighting_capacity17;
		public string q_fighting_capacity17 { 
			get {
				return _q_fighting_capacity17 == null ? GetString(idx_q_fighting_capacity17) : _q_fighting_capacity17;
			}
			set {
				_q_fighting_capacity17 = value;
			}
		}

		/// <summary>
		/// The seven score columns are plain ints with no string lookup. They come last in the
		/// stream, after all thirteen string indexes.
		/// </summary>
		private int _q_score_D;
		public int q_score_D { 
			get {
				return _q_score_D;
			}
			set {
				_q_score_D = value;
			}
		}

		private int _q_score_C;
		public int q_score_C { 
			get {
				return _q_score_C;
			}
			set {
				_q_score_C = value;
			}
		}

		private int _q_score_B;
		public int q_score_B { 
			get {
				return _q_score_B;
			}
			set {
				_q_score_B = value;
			}
		}

		private int _q_score_A;
		public int q_score_A { 
			get {
				return _q_score_A;
			}
			set {
				_q_score_A = value;
			}
		}

		private int _q_score_S;
		public int q_score_S { 
			get {
				return _q_score_S;
			}
			set {
				_q_score_S = value;
			}
		}

		private int _q_score_SS;
		public int q_score_SS { 
			get {
				return _q_score_SS;
			}
			set {
				_q_score_SS = value;
			}
		}

		private int _q_score_SSS;
		public int q_score_SSS { 
			get {
				return _q_score_SSS;
			}
			set {
				_q_score_SSS = value;
			}
		}

		/// <summary>
		/// Consumes one int, thirteen string indexes and seven ints, in that order. Because each
		/// call takes the next value from the stream, the order must mirror the table layout. For
		/// example, putting the reads for 15 and 14 back into numeric order would give each
		/// property the other's text. Returns true unconditionally.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_fighting_capacity4 = ReadStringIdx();
			idx_q_fighting_capacity6 = ReadStringIdx();
			idx_q_fighting_capacity7 = ReadStringIdx();
			idx_q_fighting_capacity8 = ReadStringIdx();
			idx_q_fighting_capacity9 = ReadStringIdx();
			idx_q_fighting_capacity10 = ReadStringIdx();
			idx_q_fighting_capacity11 = ReadStringIdx();
			idx_q_fighting_capacity12 = ReadStringIdx();
			idx_q_fighting_capacity13 = ReadStringIdx();
			// The index for 15 is read before the index for 14, following the stream order noted
			// at the field declarations.
			idx_q_fighting_capacity15 = ReadStringIdx();
			idx_q_fighting_capacity14 = ReadStringIdx();
			idx_q_fighting_capacity16 = ReadStringIdx();
			idx_q_fighting_capacity17 = ReadStringIdx();
			// Scores are read from D up to SSS, the same order as their declarations.
			_q_score_D = readInt();
			_q_score_C = readInt();
			_q_score_B = readInt();
			_q_score_A = readInt();
			_q_score_S = readInt();
			_q_score_SS = readInt();
			_q_score_SSS = readInt();
			return true;
		}
	} 
} 
