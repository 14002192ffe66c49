/*
 * Holds one row of the table named by TableName, with nine integers and five strings. reading
 * fills them in one fixed sequence that interleaves integer reads with string-index reads, so
 * moving or dropping any step shifts every later field. Each string property keeps only an index
 * and fetches its text through GetString on each get, unless a non-null value was assigned.
 */
using System;
using UnityEngine;

namespace MU.Data.Config {
	public class CTalisman : CfgBean { 
		public CTalisman() {} 
		public static string TableName = "q_talisman"; 
		private int _q_id;
		public int q_id {
			get { return _q_id; } 
			set { _q_id = value;} 
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			get { return _q_name == null ? GetString(idx_q_name) : _q_name; } 
			set { _q_name = value;} 
		}
		private int _q_quality;
		public int q_quality {
			get { return _q_quality; } 
			set { _q_quality = value;} 
		}
		private int _q_attribute_type;
		public int q_attribute_type {
			get { return _q_attribute_type; } 
			set { _q_attribute_type = value;} 
		}
		private int _q_kind;
		public int q_kind {
			get { return _q_kind; } 
			set { _q_kind = value;} 
		}
		private int _q_type;
		public int q_type {
			get { return _q_type; } 
			set { _q_type = value;} 
		}
		private int _q_swallow;
		public int q_swallow {
			get { return _q_swallow; } 
			set { _q_swallow = value;} 
		}
		private int _q_level;
		public int q_level {
			get { return _q_level; } 
			set { _q_level = value;} 
		}
		private int idx_q_attribute;
		private string _q_attribute;
		public string q_attribute {
			get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; } 
			set { _q_attribute = value;} 
		}
		private int _q_point;
		public int q_point {
			get { return _q_point; } 
			set { _q_point = value;} 
		}
		/// <summary>
		/// q_coordinates is an integer here. q_coordinates_show below is a separate string with its
		/// own index, so the two are filled by different reads.
		/// </summary>
		private int _q_coordinates;
		public int q_coordinates {
			get { return _q_coordinates; } 
			set { _q_coordinates = value;} 
		}
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {
			get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; } 
			set { _q_icon = value;} 
		}
		private int idx_q_coordinates_show;
		private string _q_coordinates_show;
		public string q_coordinates_show {
			get { return _q_coordinates_show == null ? GetString(idx_q_coordinates_show) : _q_coordinates_show; } 
			set { _q_coordinates_show = value;} 
		}
		private int idx_q_desc;
		private string _q_desc;
		public string q_desc {
			get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; } 
			set { _q_desc = value;} 
		}

		/// <summary>
		/// Order: q_id, the q_name index, six integers from q_quality to q_level, the q_attribute
		/// index, q_point, q_coordinates, then the indexes for q_icon, q_coordinates_show and
		/// q_desc.
		/// </summary>
		protected override Boolean reading () {
			_q_id = readInt();
			idx_q_name = ReadStringIdx(); 
			_q_quality = readInt();
			_q_attribute_type = readInt();
			_q_kind = readInt();
			_q_type = readInt();
			_q_swallow = readInt();
			_q_level = readInt();
			idx_q_attribute = ReadStringIdx(); 
			_q_point = readInt();
			_q_coordinates = readInt();
			idx_q_icon = ReadStringIdx(); 
			idx_q_coordinates_show = ReadStringIdx(); 
			idx_q_desc = ReadStringIdx(); 
			return true;     
		}  
	} //CTalisman
}
