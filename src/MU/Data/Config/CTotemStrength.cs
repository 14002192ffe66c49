/*
 * Holds one row of the q_totem_strength table. reading() fills four ints directly and stores
 * indexes for the two text columns, q_id and q_attributes. Their getters turn those indexes into
 * text through GetString unless a setter has supplied a value.
 */
namespace MU.Data.Config
{
	public class CTotemStrength : CfgBean 
	{
		public static string TableName = "q_totem_strength";
		private int idx_q_id;
		private string _q_id=null;
		public string q_id
		{
			// While _q_id is null, every get resolves the text from idx_q_id again; setting null
			// restores that lookup.
			get{ return _q_id==null? GetString(idx_q_id) : _q_id; }
			set{_q_id=value;}
		}
		private int _q_proficiency;
		public int q_proficiency
		{
			get{return _q_proficiency;}
			set{_q_proficiency=value;}
		}
		// 完美熟练度
		private int _q_full_proficiency;
		public int q_full_proficiency
		{
			get{return _q_full_proficiency;}
			set{_q_full_proficiency=value;}
		}
		private int _q_strenth_notice;
		public int q_strenth_notice
		{
			get{return _q_strenth_notice;}
			set{_q_strenth_notice=value;}
		}
		private int idx_q_attributes;
		private string _q_attributes=null;
		public string q_attributes
		{
			get{ return _q_attributes==null? GetString(idx_q_attributes) : _q_attributes; }
			set{_q_attributes=value;}
		}
		private int _q_score;
		public int q_score
		{
			get{return _q_score;}
			set{_q_score=value;}
		}
		
		/// <summary>
		/// The read sequence fixes the record layout: id index, three ints, attributes index, then
		/// score.
		/// </summary>
		protected override bool reading()
		{
			idx_q_id = ReadStringIdx();
			_q_proficiency = readInt();
			_q_full_proficiency = readInt();
			_q_strenth_notice = readInt();
			idx_q_attributes = ReadStringIdx();
			_q_score = readInt();
			return true;
		}
	}
}
