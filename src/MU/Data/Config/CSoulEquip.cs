/*
 * Holds one row of the table named by TableName: three integers and two strings. reading fills
 * them in a fixed order: q_id, q_equip_steplv and q_star_num, then the string indexes for q_attr
 * and q_name.
 */
using System;
using UnityEngine;

namespace MU.Data.Config {
	public class CSoulEquip : CfgBean { 
		public CSoulEquip() {} 
		public static string TableName = "q_soul_equip"; 
		private int _q_id;
		public int q_id {
			get { return _q_id; } 
			set { _q_id = value;} 
		}
		private int _q_equip_steplv;
		public int q_equip_steplv {
			get { return _q_equip_steplv; } 
			set { _q_equip_steplv = value;} 
		}
		private int _q_star_num;
		public int q_star_num {
			get { return _q_star_num; } 
			set { _q_star_num = value;} 
		}
		/// <summary>
		/// Index stored by reading. The q_attr getter passes it to GetString on every call until a
		/// non-null value is assigned.
		/// </summary>
		private int idx_q_attr;
		private string _q_attr;
		public string q_attr {
			get { return _q_attr == null ? GetString(idx_q_attr) : _q_attr; } 
			set { _q_attr = value;} 
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			get { return _q_name == null ? GetString(idx_q_name): _q_name; } 
			set { _q_name = value;} 
		}

		protected override Boolean reading () {
			_q_id = readInt();
			_q_equip_steplv = readInt();
			_q_star_num = readInt();
			idx_q_attr = ReadStringIdx(); 
			idx_q_name = ReadStringIdx(); 
			return true;     
		}  
	} //CSoulEquip
}
