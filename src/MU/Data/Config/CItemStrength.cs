/*
 * Holds one row of the q_item_strength table as a CfgBean subclass. The reading override pulls the
 * row's columns from the base class's reader in a fixed sequence. Integer columns go straight into
 * their fields through readInt. Each string column keeps only the index returned by ReadStringIdx,
 * and its property resolves that index through GetString on every get until a setter stores a
 * non-null value. That stored value then takes precedence, and assigning null returns the property
 * to the index lookup.
 */
namespace MU.Data.Config {
	public class CItemStrength : CfgBean {
		public CItemStrength() {}
		/// <summary>
		/// Public static and not readonly, so a single value is shared by every instance and any
		/// code can reassign it.
		/// </summary>
		public static string TableName = "q_item_strength";
		/// <summary>
		/// Holds the string index for q_id; as an int it is 0 until reading assigns it.
		/// </summary>
		private int idx_q_id;
		private string _q_id;
		public string q_id{
			get{ 
				// A null backing field means no override was set, so each get calls GetString
				// again with the stored index instead of caching the result.
				return _q_id==null?GetString(idx_q_id):_q_id; 
			}
			set{ 
				_q_id = value;
			}
		}
		private int idx_q_streng_item;
		private string _q_streng_item;
		public string q_streng_item{
			get{ 
				return _q_streng_item==null?GetString(idx_q_streng_item):_q_streng_item; 
			}
			set{ 
				_q_streng_item = value;
			}
		}
		/// <summary>
		/// Integer properties are plain fields: a setter replaces what reading loaded, and a later
		/// call to reading overwrites the setter's value again.
		/// </summary>
		private int _q_streng_money;
		public int q_streng_money{
			get{ 
				return _q_streng_money; 
			}
			set{ 
				_q_streng_money = value;
			}
		}
		private int _q_per_lucky;
		public int q_per_lucky{
			get{ 
				return _q_per_lucky; 
			}
			set{ 
				_q_per_lucky = value;
			}
		}
		private int _q_full_lucky;
		public int q_full_lucky{
			get{ 
				return _q_full_lucky; 
			}
			set{ 
				_q_full_lucky = value;
			}
		}
		private int _q_streng_notice;
		public int q_streng_notice{
			get{ 
				return _q_streng_notice; 
			}
			set{ 
				_q_streng_notice = value;
			}
		}
		private int _q_speed;
		public int q_speed{
			get{ 
				return _q_speed; 
			}
			set{ 
				_q_speed = value;
			}
		}
		private int _q_min_physicattack;
		public int q_min_physicattack{
			get{ 
				return _q_min_physicattack; 
			}
			set{ 
				_q_min_physicattack = value;
			}
		}
		private int _q_max_physicattack;
		public int q_max_physicattack{
			get{ 
				return _q_max_physicattack; 
			}
			set{ 
				_q_max_physicattack = value;
			}
		}
		private int _q_min_magicattack;
		public int q_min_magicattack{
			get{ 
				return _q_min_magicattack; 
			}
			set{ 
				_q_min_magicattack = value;
			}
		}
		private int _q_max_magicattack;
		public int q_max_magicattack{
			get{ 
				return _q_max_magicattack; 
			}
			set{ 
				_q_max_magicattack = value;
			}
		}
		private int _q_defence;
		public int q_defence{
			get{ 
				return _q_defence; 
			}
			set{ 
				_q_defence = value;
			}
		}
		private int _q_max_hp;
		public int q_max_hp{
			get{ 
				return _q_max_hp; 
			}
			set{ 
				_q_max_hp = value;
			}
		}
		private int _q_dodge;
		public int q_dodge{
			get{ 
				return _q_dodge; 
			}
			set{ 
				_q_dodge = value;
			}
		}
		private int idx_q_element_defence;
		private string _q_element_defence;
		public string q_element_defence{
			get{ 
				return _q_element_defence==null?GetString(idx_q_element_defence):_q_element_defence; 
			}
			set{ 
				_q_element_defence = value;
			}
		}
		private int _q_add_injure;
		public int q_add_injure{
			get{ 
				return _q_add_injure; 
			}
			set{ 
				_q_add_injure = value;
			}
		}
		private int _q_reduce_injure;
		public int q_reduce_injure{
			get{ 
				return _q_reduce_injure; 
			}
			set{ 
				_q_reduce_injure = value;
			}
		}
		private int idx_q_strength_show;
		private string _q_strength_show;
		public string q_strength_show{
			get{ 
				return _q_strength_show==null?GetString(idx_q_strength_show):_q_strength_show; 
			}
			set{ 
				_q_strength_show = value;
			}
		}
		private int _q_score;
		public int q_score{
			get{ 
				return _q_score; 
			}
			set{ 
				_q_score = value;
			}
		}
		private int _q_streng_show_pby;
		public int q_streng_show_pby{
			get{ 
				return _q_streng_show_pby; 
			}
			set{ 
				_q_streng_show_pby = value;
			}
		}
		private int _q_streng_pby;
		public int q_streng_pby{
			get{ 
				return _q_streng_pby; 
			}
			set{ 
				_q_streng_pby = value;
			}
		}
		private int _q_streng_fail_reduce;
		public int q_streng_fail_reduce{
			get{ 
				return _q_streng_fail_reduce; 
			}
			set{ 
				_q_streng_fail_reduce = value;
			}
		}
		private int _q_must_success_price;
		public int q_must_success_price{
			get{ 
				return _q_must_success_price; 
			}
			set{ 
				_q_must_success_price = value;
			}
		}
		private int _q_can_see_vip;
		public int q_can_see_vip{
			get{ 
				return _q_can_see_vip; 
			}
			set{ 
				_q_can_see_vip = value;
			}
		}
		private int _q_magicattack_Percent;
		public int q_magicattack_Percent{
			get{ 
				return _q_magicattack_Percent; 
			}
			set{ 
				_q_magicattack_Percent = value;
			}
		}
		private int _q_physicattack_Percent;
		public int q_physicattack_Percent{
			get{ 
				return _q_physicattack_Percent; 
			}
			set{ 
				_q_physicattack_Percent = value;
			}
		}
		private int _q_attackspeed;
		public int q_attackspeed{
			get{ 
				return _q_attackspeed; 
			}
			set{ 
				_q_attackspeed = value;
			}
		}
		private int _q_max_mp;
		public int q_max_mp{
			get{ 
				return _q_max_mp; 
			}
			set{ 
				_q_max_mp = value;
			}
		}
		private int _q_max_sp;
		public int q_max_sp{
			get{ 
				return _q_max_sp; 
			}
			set{ 
				_q_max_sp = value;
			}
		}
		private int _q_hit;
		public int q_hit{
			get{ 
				return _q_hit; 
			}
			set{ 
				_q_hit = value;
			}
		}
		private int _q_fighting_capacity;
		public int q_fighting_capacity{
			get{ 
				return _q_fighting_capacity; 
			}
			set{ 
				_q_fighting_capacity = value;
			}
		}
		/// <summary>
		/// Consumes the columns in exactly this sequence, so the order must match how the row was
		/// written; moving, adding or dropping a line shifts every later column onto the wrong
		/// field. String columns fill only the idx_ fields, so overrides set through the string
		/// properties survive a re-read, while integer fields are replaced. It always returns true
		/// and checks nothing it reads.
		/// </summary>
		protected override bool reading() {
			idx_q_id = ReadStringIdx();
			idx_q_streng_item = ReadStringIdx();
			_q_streng_money = readInt();
			_q_per_lucky = readInt();
			_q_full_lucky = readInt();
			_q_streng_notice = readInt();
			_q_speed = readInt();
			_q_min_physicattack = readInt();
			_q_max_physicattack = readInt();
			_q_min_magicattack = readInt();
			_q_max_magicattack = readInt();
			_q_defence = readInt();
			_q_max_hp = readInt();
			_q_dodge = readInt();
			// Column 15 is a string index, read right after the twelve integers from
			// q_streng_money to q_dodge.
			idx_q_element_defence = ReadStringIdx();
			_q_add_injure = readInt();
			_q_reduce_injure = readInt();
			idx_q_strength_show = ReadStringIdx();
			_q_score = readInt();
			_q_streng_show_pby = readInt();
			_q_streng_pby = readInt();
			_q_streng_fail_reduce = readInt();
			_q_must_success_price = readInt();
			_q_can_see_vip = readInt();
			_q_magicattack_Percent = readInt();
			_q_physicattack_Percent = readInt();
			_q_attackspeed = readInt();
			_q_max_mp = readInt();
			_q_max_sp = readInt();
			_q_hit = readInt();
			// Column 31 is the last; the row has 27 integer columns and 4 string columns.
			_q_fighting_capacity = readInt();
			return true;
		}
	}
}
