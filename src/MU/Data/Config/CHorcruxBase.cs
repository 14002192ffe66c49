/*
 * Maps one horcrux-base row. reading() takes an integer id, then a mix of three integer columns
 * (attribute ratio, camera, series id) and six text columns stored as string indexes. The string
 * properties look up their index with GetString on every get. When a non-null value has been
 * assigned, they return that value instead.
 */
namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_horcrux_base" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CHorcruxBase : CfgBean {
		public CHorcruxBase() {
		}

		public static string TableName = "q_horcrux_base";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_q_name;
		private string _q_name;
		/// <summary>
		/// For example, with idx_q_name 3 and no assignment, q_name yields GetString(3). After
		/// q_name = "A" it yields "A", and after q_name = null it yields GetString(3) again.
		/// </summary>
		public string q_name {
			get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
			set { _q_name = value; }
		}
		private int idx_q_attr;
		private string _q_attr;
		public string q_attr {
			get { return _q_attr == null ? GetString(idx_q_attr) : _q_attr; }
			set { _q_attr = value; }
		}
		private int _q_attrratio;
		public int q_attrratio {
			get { return _q_attrratio; }
			set { _q_attrratio = value; }
		}
		private int _q_camera;
		public int q_camera {
			get { return _q_camera; }
			set { _q_camera = value; }
		}
		private int idx_q_enchant;
		private string _q_enchant;
		public string q_enchant {
			get { return _q_enchant == null ? GetString(idx_q_enchant) : _q_enchant; }
			set { _q_enchant = value; }
		}
		private int idx_q_model;
		private string _q_model;
		public string q_model {
			get { return _q_model == null ? GetString(idx_q_model) : _q_model; }
			set { _q_model = value; }
		}
		private int idx_q_namepic;
		private string _q_namepic;
		public string q_namepic {
			get { return _q_namepic == null ? GetString(idx_q_namepic) : _q_namepic; }
			set { _q_namepic = value; }
		}
		private int _q_seriesid;
		public int q_seriesid {
			get { return _q_seriesid; }
			set { _q_seriesid = value; }
		}
		private int idx_q_seriesname;
		private string _q_seriesname;
		public string q_seriesname {
			get { return _q_seriesname == null ? GetString(idx_q_seriesname) : _q_seriesname; }
			set { _q_seriesname = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			// Each call takes the next column, so q_seriesid must be read between the name-picture
			// index and the series-name index, as here.
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			idx_q_attr = ReadStringIdx();
			_q_attrratio = readInt();
			_q_camera = readInt();
			idx_q_enchant = ReadStringIdx();
			idx_q_model = ReadStringIdx();
			idx_q_namepic = ReadStringIdx();
			_q_seriesid = readInt();
			idx_q_seriesname = ReadStringIdx();
			return true;
		}
	}
}
