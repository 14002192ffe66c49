/*
 * Holds one monster speech row, an int id plus a speech text index that the getter resolves
 * through GetString unless a non-null override has been assigned, with reading taking the id
 * before the index.
 */
namespace MU.Data.Config 
{
// Code Generator Generated Code (Do not modify by hand!)
	public class CMonsterTalk : CfgBean
	{
        public static string TableName = "q_monster_talk";

		private int _q_id;
		public int q_id 
		{
			get {return _q_id;}
			set {_q_id = value;}
		}

		private int idx_q_speak_content;
		private string _q_speak_content;
		public string q_speak_content 
		{
			get {return _q_speak_content == null ? GetString(idx_q_speak_content) : _q_speak_content;}
			set {_q_speak_content = value;}
		}


		protected override bool reading()
		{
			_q_id = readInt();

			idx_q_speak_content = ReadStringIdx();
			return true;
		}
	}
}
