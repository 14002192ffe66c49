/*
 * Holds one row of the table named by TableName made up of six integers only, so no field goes
 * through GetString and every value is set directly by reading.
 */
using System;
using UnityEngine;

namespace MU.Data.Config {
	public class CTaskDailyMonster : CfgBean { 
		public CTaskDailyMonster() {} 
		public static string TableName = "q_task_daily_monster"; 
		private int _q_id;
		public int q_id {
			get { return _q_id; } 
			set { _q_id = value;} 
		}
		private int _q_monster;
		public int q_monster {
			get { return _q_monster; } 
			set { _q_monster = value;} 
		}
		private int _q_level;
		public int q_level {
			get { return _q_level; } 
			set { _q_level = value;} 
		}
		private int _q_map;
		public int q_map {
			get { return _q_map; } 
			set { _q_map = value;} 
		}
		private int _q_x;
		public int q_x {
			get { return _q_x; } 
			set { _q_x = value;} 
		}
		private int _q_y;
		public int q_y {
			get { return _q_y; } 
			set { _q_y = value;} 
		}

		/// <summary>
		/// Reads q_id, q_monster, q_level, q_map, q_x and q_y in that order. Because all six are
		/// integers, swapping any two reads silently swaps their values.
		/// </summary>
		protected override Boolean reading () {
			_q_id = readInt();
			_q_monster = readInt();
			_q_level = readInt();
			_q_map = readInt();
			_q_x = readInt();
			_q_y = readInt();
			return true;     
		}  
	} //CTaskDailyMonster
}
