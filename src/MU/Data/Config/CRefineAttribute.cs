/*
 * Maps a row of the refine attribute definition table to properties: an id, a type, a quality, a
 * min/max value pair and two text columns. reading() fills them in column order. It keeps the name
 * and the value range as indexes, which their getters pass to GetString.
 */
namespace MU.Data.Config {
	public class CRefineAttribute: CfgBean {
		public CRefineAttribute() {
		}
		public static string TableName = "q_refine_attribute";
		private int _q_id;
		public int q_id {
			set {
				_q_id = value;
			}
			get {
				return _q_id;
			}
		}
		private int _q_type;
		public int q_type {
			set {
				_q_type = value;
			}
			get {
				return _q_type;
			}
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			set {
				_q_name = value;
			}
			get {
				// Returns the setter's value when one is present. Otherwise the text is looked up
				// from idx_q_name on every call.
				return _q_name == null ? GetString(idx_q_name) : _q_name;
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
		private int _q_value_min;
		public int q_value_min {
			set {
				_q_value_min = value;
			}
			get {
				return _q_value_min;
			}
		}
		private int _q_value_max;
		public int q_value_max {
			set {
				_q_value_max = value;
			}
			get {
				return _q_value_max;
			}
		}
		private int idx_q_value_range;
		private string _q_value_range;
		public string q_value_range {
			set {
				_q_value_range = value;
			}
			get {
				return _q_value_range == null ? GetString(idx_q_value_range) : _q_value_range;
			}
		}
		protected override bool reading() {
			_q_id = readInt();
			_q_type = readInt();
			// The name is the third value in the row, between two integers, so it must be read
			// with ReadStringIdx in exactly this slot.
			idx_q_name = ReadStringIdx();
			_q_quality = readInt();
			_q_value_min = readInt();
			_q_value_max = readInt();
			idx_q_value_range = ReadStringIdx();
			return true;
		}
	}
}
