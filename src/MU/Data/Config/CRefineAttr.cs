/*
 * Holds one row of the refine attribute table named by TableName, with eight integer columns and
 * one text column. The CfgBean base loads a row by calling the overridden reading(). That method
 * fills the integer fields directly and keeps only an index for the text column. The
 * q_refine_ratio getter turns that index into a string through GetString when it is read.
 */
namespace MU.Data.Config {
	public class CRefineAttr: CfgBean {
		public CRefineAttr() {
		}
		public static string TableName = "q_refine_attr";
		private int _q_id;
		public int q_id {
			set {
				_q_id = value;
			}
			get {
				return _q_id;
			}
		}
		private int _q_kind;
		public int q_kind {
			set {
				_q_kind = value;
			}
			get {
				return _q_kind;
			}
		}
		private int _q_attrid;
		public int q_attrid {
			set {
				_q_attrid = value;
			}
			get {
				return _q_attrid;
			}
		}
		private int _q_attr;
		public int q_attr {
			set {
				_q_attr = value;
			}
			get {
				return _q_attr;
			}
		}
		private int _q_attrmax;
		public int q_attrmax {
			set {
				_q_attrmax = value;
			}
			get {
				return _q_attrmax;
			}
		}
		private int idx_q_refine_ratio;
		private string _q_refine_ratio;
		public string q_refine_ratio {
			set {
				_q_refine_ratio = value;
			}
			get {
				// A value assigned through the setter takes precedence. Assigning null falls back
				// to the stored index, and nothing is cached, so each such read calls GetString
				// again.
				return _q_refine_ratio == null ? GetString(idx_q_refine_ratio) : _q_refine_ratio;
			}
		}
		private int _q_attr_initratio;
		public int q_attr_initratio {
			set {
				_q_attr_initratio = value;
			}
			get {
				return _q_attr_initratio;
			}
		}
		private int _q_maxscore;
		public int q_maxscore {
			set {
				_q_maxscore = value;
			}
			get {
				return _q_maxscore;
			}
		}
		private int _q_quality;
		public int q_quality {
			set {
				_q_quality = value;
			}
			get {
				return _q_quality;
			}
		}
		protected override bool reading() {
			_q_id = readInt();
			_q_kind = readInt();
			_q_attrid = readInt();
			_q_attr = readInt();
			_q_attrmax = readInt();
			// Only the index is kept at load time; the text itself is fetched later by the
			// q_refine_ratio getter.
			idx_q_refine_ratio = ReadStringIdx();
			_q_attr_initratio = readInt();
			_q_maxscore = readInt();
			_q_quality = readInt();
			return true;
		}
	}
}
