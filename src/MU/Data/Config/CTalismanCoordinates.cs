/*
 * Holds one row of the table named by TableName with four integers and six strings. reading
 * alternates integer reads with string-index reads in a fixed sequence that must match the stored
 * column order. Each string getter resolves its stored index through GetString on every call until
 * a non-null value is assigned.
 */
using System;
using UnityEngine;

namespace MU.Data.Config {
	public class CTalismanCoordinates : CfgBean { 
		public CTalismanCoordinates() {} 
		public static string TableName = "q_talisman_coordinates"; 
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
		/// <summary>
		/// q_point is a string here, unlike the integer q_point_show read right after it, so this
		/// field holds an index rather than a number.
		/// </summary>
		private int idx_q_point;
		private string _q_point;
		public string q_point {
			get { return _q_point == null ? GetString(idx_q_point): _q_point; } 
			set { _q_point = value;} 
		}
		private int _q_point_show;
		public int q_point_show {
			get { return _q_point_show; } 
			set { _q_point_show = value;} 
		}
		private int _q_value;
		public int q_value {
			get { return _q_value; } 
			set { _q_value = value;} 
		}
		private int idx_q_show;
		private string _q_show;
		public string q_show {
			get { return _q_show == null ? GetString(idx_q_show) : _q_show; } 
			set { _q_show = value;} 
		}
		private int idx_q_attribute;
		private string _q_attribute;
		public string q_attribute {
			get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; } 
			set { _q_attribute = value;} 
		}
		private int idx_q_attribute_add;
		private string _q_attribute_add;
		public string q_attribute_add {
			get { return _q_attribute_add == null ? GetString(idx_q_attribute_add) : _q_attribute_add; } 
			set { _q_attribute_add = value;} 
		}
		private int idx_q_attribute_show;
		private string _q_attribute_show;
		public string q_attribute_show {
			get { return _q_attribute_show == null ? GetString(idx_q_attribute_show) : _q_attribute_show; } 
			set { _q_attribute_show = value;} 
		}

		/// <summary>
		/// Reads q_id, the q_name index, q_quality, the q_point index, q_point_show and q_value,
		/// then four string indexes ending with q_attribute_show.
		/// </summary>
		protected override Boolean reading () {
			_q_id = readInt();
			idx_q_name = ReadStringIdx(); 
			_q_quality = readInt();
			idx_q_point = ReadStringIdx(); 
			_q_point_show = readInt();
			_q_value = readInt();
			idx_q_show = ReadStringIdx(); 
			idx_q_attribute = ReadStringIdx(); 
			idx_q_attribute_add = ReadStringIdx(); 
			idx_q_attribute_show = ReadStringIdx(); 
			return true;     
		}  
	} //CTalismanCoordinates
}
