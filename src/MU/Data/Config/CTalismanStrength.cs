/*
 * Holds one row of the table named by TableName. Its q_id and q_nextlevel_id are strings rather
 * than integers, so reading begins with a string index rather than an integer.
 */
using System;
using UnityEngine;

namespace MU.Data.Config {
	public class CTalismanStrength : CfgBean { 
		public CTalismanStrength() {} 
		public static string TableName = "q_talisman_strength"; 
		/// <summary>
		/// q_id resolves through GetString like the other string fields, so callers get text, not
		/// an int.
		/// </summary>
		private int idx_q_id;
		private string _q_id;
		public string q_id {
			get { return _q_id == null ? GetString(idx_q_id): _q_id; } 
			set { _q_id = value;} 
		}
		private int _q_streng_exp;
		public int q_streng_exp {
			get { return _q_streng_exp; } 
			set { _q_streng_exp = value;} 
		}
		private int _q_exp;
		public int q_exp {
			get { return _q_exp; } 
			set { _q_exp = value;} 
		}
		private int idx_q_attribute;
		private string _q_attribute;
		public string q_attribute {
			get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; } 
			set { _q_attribute = value;} 
		}
		private int idx_q_nextlevel_id;
		private string _q_nextlevel_id;
		public string q_nextlevel_id {
			get { return _q_nextlevel_id == null ? GetString(idx_q_nextlevel_id): _q_nextlevel_id; } 
			set { _q_nextlevel_id = value;} 
		}
		private int _q_point;
		public int q_point {
			get { return _q_point; } 
			set { _q_point = value;} 
		}

		/// <summary>
		/// Reads, in order, the q_id index, q_streng_exp, q_exp, the q_attribute and q_nextlevel_id
		/// indexes, and q_point. The sequence must match the row layout.
		/// </summary>
		protected override Boolean reading () {
			idx_q_id = ReadStringIdx(); 
			_q_streng_exp = readInt();
			_q_exp = readInt();
			idx_q_attribute = ReadStringIdx(); 
			idx_q_nextlevel_id = ReadStringIdx(); 
			_q_point = readInt();
			return true;     
		}  
	} //CTalismanStrength
}
