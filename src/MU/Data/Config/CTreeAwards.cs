/*
 * Holds one row of the q_tree_awards table. reading() takes the id, rarity and weight as ints and
 * keeps indexes for the world-level and award-item text. Each get resolves that text through
 * GetString until a setter replaces it.
 */
namespace MU.Data.Config
{
	public class CTreeAwards : CfgBean 
	{
		public static string TableName = "q_tree_awards";
		/// <summary>
		/// id
		/// </summary>
		private int _q_id;
		public int q_id
		{
			get{return _q_id;}
			set{_q_id=value;}
		}
		/// <summary>
		/// 世界等级
		/// </summary>
		private int idx_q_world_level;
		private string _q_world_level=null;
		public string q_world_level
		{
			get{ return _q_world_level==null? GetString(idx_q_world_level) : _q_world_level; }
			set{_q_world_level=value;}
		}
		/// <summary>
		/// 奖励道具
		/// </summary>
		private int idx_q_award_item;
		private string _q_award_item=null;
		public string q_award_item
		{
			get{ return _q_award_item==null? GetString(idx_q_award_item) : _q_award_item; }
			set{_q_award_item=value;}
		}
		/// <summary>
		/// 稀有度
		/// </summary>
		private int _q_rare;
		public int q_rare
		{
			get{return _q_rare;}
			set{_q_rare=value;}
		}
		/// <summary>
		/// 权值
		/// </summary>
		private int _q_weight;
		public int q_weight
		{
			get{return _q_weight;}
			set{_q_weight=value;}
		}
		
		/// <summary>
		/// Fields are read in the fixed sequence int, string index, string index, int, int;
		/// changing any step shifts every later column.
		/// </summary>
		protected override bool reading()
		{
			_q_id = readInt();
			idx_q_world_level = ReadStringIdx();
			idx_q_award_item = ReadStringIdx();
			_q_rare = readInt();
			_q_weight = readInt();
			return true;
		}
	}
}
