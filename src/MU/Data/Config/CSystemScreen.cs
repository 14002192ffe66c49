/*
 * Holds an integer q_id and a string q_value for one row. reading takes the integer first, then
 * the string index.
 */
using System;
using UnityEngine;

namespace MU.Data.Config {
	public class CSystemScreen : CfgBean { 
		public CSystemScreen() {} 
		public static string TableName = "q_system_screen"; 
		private int _q_id;
		public int q_id {
			get { return _q_id; } 
			set { _q_id = value;} 
		}
		private int idx_q_value;
		private string _q_value;
		/// <summary>
		/// Assigning null makes the getter fall back to looking the value up by index again.
		/// </summary>
		public string q_value {
			get { return _q_value == null ? GetString(idx_q_value) : _q_value; } 
			set { _q_value = value;} 
		}

		protected override Boolean reading () {
			_q_id = readInt();
			idx_q_value = ReadStringIdx(); 
			return true;     
		}  
	} //CSystemScreen
}
