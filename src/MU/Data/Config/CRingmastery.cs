/*
 * One row of the q_ringmastery config table. reading() takes seven integers and then three string
 * indexes, in a fixed order. The three string properties keep only those indexes and fetch the
 * text through GetString when read, unless a setter has already stored a value.
 */
using UnityEngine;

namespace MU.Data.Config
{
	public class CRingmastery : CfgBean
	{
	 		
		public static string TableName = "q_ringmastery";
		private int _q_id;
		public int q_id { 
			get{ return  _q_id;}
			set {  _q_id = value; }
		}
 		private int _q_ringid;
		public int q_ringid { 
			get{ return  _q_ringid;}
			set {  _q_ringid = value; }
		}
 		private int _q_career;
		public int q_career { 
			get{ return  _q_career;}
			set {  _q_career = value; }
		}
 		private int _q_masteryid;
		public int q_masteryid { 
			get{ return  _q_masteryid;}
			set {  _q_masteryid = value; }
		}
 		private int _q_skill;
		public int q_skill { 
			get{ return  _q_skill;}
			set {  _q_skill = value; }
		}
 		private int _q_activelev;
		public int q_activelev { 
			get{ return  _q_activelev;}
			set {  _q_activelev = value; }
		}
 		private int _q_fifthchange;
		public int q_fifthchange { 
			get{ return  _q_fifthchange;}
			set {  _q_fifthchange = value; }
		}
 		private int idx_q_masteryname;
		private string _q_masteryname;
		public string q_masteryname { 
			// Assigning any string, even an empty one, replaces the table text; assigning null
			// brings back the lookup.
			get{ return _q_masteryname == null ? GetString(idx_q_masteryname): _q_masteryname;}
			set {  _q_masteryname = value; }
		}
 		private int idx_q_masterypic;
		private string _q_masterypic;
		public string q_masterypic { 
			get{ return _q_masterypic == null ? GetString(idx_q_masterypic): _q_masterypic;}
			set {  _q_masterypic = value; }
		}
 		private int idx_q_statement;
		private string _q_statement;
		public string q_statement { 
			get{ return _q_statement == null ? GetString(idx_q_statement): _q_statement;}
			set {  _q_statement = value; }
		}
 		protected override bool reading()
		{					
			 // Reads go by position, so moving or removing one shifts every later field; this
			 // order has to match the record layout.
			 _q_id = readInt(); 			 
			 _q_ringid = readInt(); 			 
			 _q_career = readInt(); 			 
			 _q_masteryid = readInt(); 			 
			 _q_skill = readInt(); 			 
			 _q_activelev = readInt(); 			 
			 _q_fifthchange = readInt(); 			 
			 // The three string columns come last and store indexes, not text.
			 idx_q_masteryname = ReadStringIdx();
			 idx_q_masterypic = ReadStringIdx();
			 idx_q_statement = ReadStringIdx();			
			// Always reports success; no field is checked here.
			return true;
		}
	}
}
