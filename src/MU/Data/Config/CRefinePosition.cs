/*
 * One row of the q_refine_position config table. reading() fills its fields in a fixed order, and
 * q_name holds only an index until its getter looks up the text.
 */
using UnityEngine;

namespace MU.Data.Config
{
	public class CRefinePosition : CfgBean
	{
	 		
		public static string TableName = "q_refine_position";
		private int _q_id;
		public int q_id { 
			get{ return  _q_id;}
			set {  _q_id = value; }
		}
 		private int _q_define;
		public int q_define { 
			get{ return  _q_define;}
			set {  _q_define = value; }
		}
 		private int idx_q_name;
		private string _q_name;
		public string q_name { 
			// A null backing field means no value was assigned, so the text comes from GetString
			// using the index stored by reading().
			get{ return _q_name == null ? GetString(idx_q_name): _q_name;}
			set {  _q_name = value; }
		}
 		private int _q_num_max;
		public int q_num_max { 
			get{ return  _q_num_max;}
			set {  _q_num_max = value; }
		}
 		private int _q_level;
		public int q_level { 
			get{ return  _q_level;}
			set {  _q_level = value; }
		}
 		private int _q_pay;
		public int q_pay { 
			get{ return  _q_pay;}
			set {  _q_pay = value; }
		}
 		protected override bool reading()
		{					
			 // Each call takes the next value, so this order has to match the record layout.
			 _q_id = readInt(); 			 
			 _q_define = readInt(); 			 
			 idx_q_name = ReadStringIdx();
			 _q_num_max = readInt(); 			 
			 _q_level = readInt(); 			 
			 _q_pay = readInt(); 			
			return true;
		}
	}
}
