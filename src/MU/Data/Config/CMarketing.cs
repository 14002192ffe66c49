/*
 * Holds one record of the q_marketing config table. reading() pulls four string indexes and one
 * int in a fixed sequence, and each string property looks up its text through GetString only when
 * no value has been assigned.
 */
using System;

namespace MU.Data.Config
{
	public class CMarketing : CfgBean
	{
        public static String TableName = "q_marketing";
        int idx_q_id;
		String _q_id=null;
		public String q_id
		{
		  // An assigned value takes precedence, and assigning null makes the getter fall back to
		  // the stored index.
		  get { return _q_id==null? GetString(idx_q_id) : _q_id; }
		  set { _q_id = value; }
		}
        int idx_q_name;
		String _q_name=null;
		public String q_name
		{
		  get { return _q_name==null? GetString(idx_q_name) : _q_name; }
		  set { _q_name = value; }
		}
        int idx_q_key;
		String _q_key=null;
		public String q_key
		{
		  get { return _q_key==null? GetString(idx_q_key) : _q_key; }
		  set { _q_key = value; }
		}
        int idx_q_icon;
		String _q_icon=null;
		public String q_icon
		{
		  get { return _q_icon==null? GetString(idx_q_icon) : _q_icon; }
		  set { _q_icon = value; }
		}
        int _q_level;
		public int q_level
		{
		  get { return _q_level; }
		  set { _q_level = value; }
		}
		
		/// <summary>
		/// These reads are sequential, so their order must match the record layout, or every later
		/// field is misread.
		/// </summary>
		protected override bool reading()
		{
            idx_q_id    = ReadStringIdx();
            idx_q_name = ReadStringIdx();
            idx_q_key = ReadStringIdx();
            idx_q_icon = ReadStringIdx();
            _q_level = readInt();
			return true;
		}
		}
}
