/*
 * Maps one q_boss_space row onto properties. reading consumes twelve columns in order: five as
 * integers and seven as string indexes from ReadStringIdx. Text properties such as q_name or
 * q_open_time return the assigned value if one was set, and otherwise the GetString result for the
 * stored index. The columns carry no tags, so adding or moving one means changing reading and the
 * row layout together.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

// 矿洞头目奖励表
namespace MU.Data.Config
{
	public class CBossSpace  : CfgBean
	{
		public CBossSpace()
		{
		}

		public static string TableName = "q_boss_space";

		// 副本ID
		public int q_dungeonid
		{
			get
			{
				return _q_dungeonid;
			}
			set
			{
				_q_dungeonid = value;
			}
		}

		// 名称
		public string q_name
		{
			get
			{
				return _q_name== null? GetString(idx_q_name): _q_name;
			}
			set
			{
				_q_name = value;
			}
		}

		// 楼层
		public int q_floor
		{
			get
			{
				return _q_floor;
			}
			set
			{
				_q_floor = value;
			}
		}

		// 存活时间(秒计算)
		public int q_alive_time
		{
			get
			{
				// Returned as stored, with no conversion from seconds into any other unit here.
				return _q_alive_time;
			}
			set
			{
				_q_alive_time = value;
			}
		}

		// 开放时间
		public string q_open_time
		{
			get
			{
				// The opening time is kept as raw text, and this getter does no schedule parsing.
				return _q_open_time== null? GetString(idx_q_open_time): _q_open_time;
			}
			set
			{
				_q_open_time = value;
			}
		}

		// 开放等级
		public int q_level
		{
			get
			{
				return _q_level;
			}
			set
			{
				_q_level = value;
			}
		}

		// 需要道具消耗
		public string q_need_item
		{
			get
			{
				return _q_need_item== null? GetString(idx_q_need_item): _q_need_item;
			}
			set
			{
				_q_need_item = value;
			}
		}

		// 展示奖励
		public string q_reward_show
		{
			get
			{
				return _q_reward_show== null? GetString(idx_q_reward_show): _q_reward_show;
			}
			set
			{
				_q_reward_show = value;
			}
		}

		// BOSSID
		public int q_boss_id
		{
			get
			{
				return _q_boss_id;
			}
			set
			{
				_q_boss_id = value;
			}
		}

		// BOSS刷新点
		public string q_boin_point
		{
			get
			{
				return _q_boin_point== null? GetString(idx_q_boin_point): _q_boin_point;
			}
			set
			{
				_q_boin_point = value;
			}
		}

		// 开启描述
		public string q_open_desc
		{
			get
			{
				return _q_open_desc== null? GetString(idx_q_open_desc): _q_open_desc;
			}
			set
			{
				_q_open_desc = value;
			}
		}

		// 描述
		public string q_desc
		{
			get
			{
				return _q_desc== null? GetString(idx_q_desc): _q_desc;
			}
			set
			{
				_q_desc = value;
			}
		}

		/// <summary>
		/// Each call advances through the row, so this sequence is the column layout. For example,
		/// swapping the q_floor and q_alive_time reads would give each property the other's value,
		/// since both are ints.
		/// </summary>
		protected override bool reading( )
		{
			_q_dungeonid = readInt();
			idx_q_name = ReadStringIdx();
			_q_floor = readInt();
			_q_alive_time = readInt();
			idx_q_open_time = ReadStringIdx();
			_q_level = readInt();
			idx_q_need_item = ReadStringIdx();
			idx_q_reward_show = ReadStringIdx();
			_q_boss_id = readInt();
			// q_boin_point is read tenth, right after q_boss_id, and only its string index is
			// kept.
			idx_q_boin_point = ReadStringIdx();
			idx_q_open_desc = ReadStringIdx();
			idx_q_desc = ReadStringIdx();
			return true;
		}

		private int _q_dungeonid;

		private int idx_q_name;
		string _q_name;

		private int _q_floor;
		private int _q_alive_time;

		private int idx_q_open_time;
		string _q_open_time;

		private int _q_level;

		private int idx_q_need_item;
		string _q_need_item;

		private int idx_q_reward_show;
		string _q_reward_show;

		private int _q_boss_id;

		private int idx_q_boin_point;
		string _q_boin_point;

		private int idx_q_open_desc;
		string _q_open_desc;

		private int idx_q_desc;
		string _q_desc;


	}
}
