/*
 * Maps one row of the table named by TableName to q_id, q_define and q_name. reading must take two
 * integers and then one string index, in that order.
 */
using System;
using UnityEngine;

namespace MU.Data.Config {
	public class CSoulPosition : CfgBean { 
		public CSoulPosition() {} 
		public static string TableName = "q_soul_position"; 
		private int _q_id;
		public int q_id {
			get { return _q_id; } 
			set { _q_id = value;} 
		}
		private int _q_define;
		public int q_define {
			get { return _q_define; } 
			set { _q_define = value;} 
		}
		private int idx_q_name;
		private string _q_name;
		public string q_name {
			get { return _q_name == null ? GetString(idx_q_name): _q_name; } 
			set { _q_name = value;} 
		}

		/// <summary>
		/// Always reports success.
		/// </summary>
		protected override Boolean reading () {
			_q_id = readInt();
			_q_define = readInt();
			idx_q_name = ReadStringIdx(); 
			return true;     
		}  
	} //CSoulPosition
}
