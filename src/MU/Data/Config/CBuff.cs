/*
 * Describes one buff from the q_buff table as thirty properties filled by reading. Eighteen
 * columns are integers copied straight into fields. Twelve text columns store only an index from
 * ReadStringIdx, and their getters call GetString with it on every access until a setter supplies
 * a non-null value. Formats carried inside text columns, such as the pipe-separated model list in
 * q_models, are not parsed here and reach callers as raw strings. The order of the thirty reads
 * fixes the column layout, so a new column needs its read placed at the matching position.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

// 状态
namespace MU.Data.Config
{
	public class CBuff  : CfgBean
	{
		public CBuff()
		{
		}

		/// <summary>
		/// Static and assignable, so changing it affects every CBuff instance.
		/// </summary>
		public static string TableName = "q_buff";

		// 唯一ID
		public int q_buff_id
		{
			get
			{
				return _q_buff_id;
			}
			set
			{
				_q_buff_id = value;
			}
		}

		// 名称
		public string q_buff_name
		{
			get
			{
				return _q_buff_name== null? GetString(idx_q_buff_name): _q_buff_name;
			}
			set
			{
				_q_buff_name = value;
			}
		}

		// 描述
		public string q_buff_describe
		{
			get
			{
				// Like every text property here, the description getter prefers an assigned value,
				// and assigning null makes it fall back to the table lookup again.
				return _q_buff_describe== null? GetString(idx_q_buff_describe): _q_buff_describe;
			}
			set
			{
				_q_buff_describe = value;
			}
		}

		// 获得状态提示
		public string q_effect_prompt
		{
			get
			{
				return _q_effect_prompt== null? GetString(idx_q_effect_prompt): _q_effect_prompt;
			}
			set
			{
				_q_effect_prompt = value;
			}
		}

		// 状态消失提示
		public string q_effect_vanish
		{
			get
			{
				return _q_effect_vanish== null? GetString(idx_q_effect_vanish): _q_effect_vanish;
			}
			set
			{
				_q_effect_vanish = value;
			}
		}

		// 施放类型（认定是否添加统一buff组）（0 = 不在同个buff组内，1 = 在同个buff组）
		public int q_cast_type
		{
			get
			{
				// Kept as a plain int; the 0 and 1 meanings are a convention, and nothing here
				// rejects other numbers.
				return _q_cast_type;
			}
			set
			{
				_q_cast_type = value;
			}
		}

		// 操作类型-服务端预览用
		public string q_action_type_client
		{
			get
			{
				return _q_action_type_client== null? GetString(idx_q_action_type_client): _q_action_type_client;
			}
			set
			{
				_q_action_type_client = value;
			}
		}

		// 附加状态键值
		public string q_type_key
		{
			get
			{
				return _q_type_key== null? GetString(idx_q_type_key): _q_type_key;
			}
			set
			{
				_q_type_key = value;
			}
		}

		// 状态已存在的情况下，再次获得该状态，增加状态影响效果的几率
		public int q_effect_ratio
		{
			get
			{
				return _q_effect_ratio;
			}
			set
			{
				_q_effect_ratio = value;
			}
		}

		// 状态类型-服务器直接调用判断用
		public int q_overlay
		{
			get
			{
				return _q_overlay;
			}
			set
			{
				_q_overlay = value;
			}
		}

		// 状态类型-服务器直接调用判断用
		public int q_overlay_maxcount
		{
			get
			{
				// q_overlay_maxcount is a separate integer column read right after q_overlay, not
				// derived from it.
				return _q_overlay_maxcount;
			}
			set
			{
				_q_overlay_maxcount = value;
			}
		}

		/// <summary>
		/// q_conflict and q_replace_level are the twelfth and thirteenth columns read, stored as
		/// plain integers with no lookup.
		/// </summary>
		public int q_conflict
		{
			get
			{
				return _q_conflict;
			}
			set
			{
				_q_conflict = value;
			}
		}

		public int q_replace_level
		{
			get
			{
				return _q_replace_level;
			}
			set
			{
				_q_replace_level = value;
			}
		}

		// 状态类型-区分磁铁类型状态
		public int q_buff_shape
		{
			get
			{
				return _q_buff_shape;
			}
			set
			{
				_q_buff_shape = value;
			}
		}

		// buff在结束时的播放动作（所施放出的对象的身上 播放后直接消失）
		public string q_swf_over
		{
			get
			{
				return _q_swf_over== null? GetString(idx_q_swf_over): _q_swf_over;
			}
			set
			{
				_q_swf_over = value;
			}
		}

		// buff在消失时的播放目标
		public int q_swf_over_target
		{
			get
			{
				return _q_swf_over_target;
			}
			set
			{
				_q_swf_over_target = value;
			}
		}

		// buff在结束时的播放动作的时长
		public int q_swf_over_time
		{
			get
			{
				return _q_swf_over_time;
			}
			set
			{
				_q_swf_over_time = value;
			}
		}

		// 获得buff时的播放动作（已施放该buff的 身上播放 一直存在）
		public string q_swf_obtain
		{
			get
			{
				return _q_swf_obtain== null? GetString(idx_q_swf_obtain): _q_swf_obtain;
			}
			set
			{
				_q_swf_obtain = value;
			}
		}

		// buff在获得时的播放目标
		public int q_swf_obtain_target
		{
			get
			{
				return _q_swf_obtain_target;
			}
			set
			{
				_q_swf_obtain_target = value;
			}
		}

		// 持续类动画（所施放出的对象的身上 播放后一直存在  手动关闭）
		public string q_swf
		{
			get
			{
				return _q_swf== null? GetString(idx_q_swf): _q_swf;
			}
			set
			{
				_q_swf = value;
			}
		}

		// buff组(头顶冒泡的争对一个状态)
		public int q_swf_group
		{
			get
			{
				return _q_swf_group;
			}
			set
			{
				_q_swf_group = value;
			}
		}

		// buff在界面上显示的swf的位置——0头顶，1头顶左，2头顶右,3左侧(添加)
		public int q_buffswf_location
		{
			get
			{
				// Returned as read, so a value outside the 0 to 3 positions listed above passes
				// through unchanged.
				return _q_buffswf_location;
			}
			set
			{
				_q_buffswf_location = value;
			}
		}

		// 动画贴图
		public string q_ico
		{
			get
			{
				return _q_ico== null? GetString(idx_q_ico): _q_ico;
			}
			set
			{
				_q_ico = value;
			}
		}

		// 是否客户端常驻显示(0表示是，-1表示否)
		public int q_client_memory
		{
			get
			{
				// This is an int, not a bool: 0 and -1 are the two values named above, and this
				// getter does no mapping between them.
				return _q_client_memory;
			}
			set
			{
				_q_client_memory = value;
			}
		}

		// 运行表现类型——0有表现，1光环类,2无表现 4是有部分状态效果无表现
		public int q_type
		{
			get
			{
				return _q_type;
			}
			set
			{
				_q_type = value;
			}
		}

		// 状态效果类型——0属性改变，1控制类
		public int q_effect_type
		{
			get
			{
				return _q_effect_type;
			}
			set
			{
				_q_effect_type = value;
			}
		}

		// 状态限制——1自身无视敌人buff状态（例如：减益状态）（5就是邪能奔流的buff状态）
		public string q_buff_limit
		{
			get
			{
				// Although the comment above lists numeric codes, the column is text and is
				// returned unsplit and unparsed.
				return _q_buff_limit== null? GetString(idx_q_buff_limit): _q_buff_limit;
			}
			set
			{
				_q_buff_limit = value;
			}
		}

		// buff影响加载属性类型——0角色，1宠物，2怪物，3状态
		public int q_hurt_type
		{
			get
			{
				return _q_hurt_type;
			}
			set
			{
				_q_hurt_type = value;
			}
		}

		// 抓鬼最高次数
		public int q_prification_clean
		{
			get
			{
				return _q_prification_clean;
			}
			set
			{
				_q_prification_clean = value;
			}
		}

		// 状态替换模型资源路径（格式：|ska#1001.ska|idle#101.stc|xxx#1.ska|）
		public string q_models
		{
			get
			{
				// For a value like |ska#1001.ska|idle#101.stc| this returns the whole string, and
				// splitting on | and # is left to the caller.
				return _q_models== null? GetString(idx_q_models): _q_models;
			}
			set
			{
				_q_models = value;
			}
		}

		/// <summary>
		/// Every read advances the row by one column, so the sequence must mirror the table. It
		/// goes through the ids and flags up to q_buff_shape, then the swf display columns, then
		/// the icon, display, effect and model columns.
		/// </summary>
		protected override bool reading( )
		{
			_q_buff_id = readInt();
			idx_q_buff_name = ReadStringIdx();
			idx_q_buff_describe = ReadStringIdx();
			idx_q_effect_prompt = ReadStringIdx();
			idx_q_effect_vanish = ReadStringIdx();
			_q_cast_type = readInt();
			idx_q_action_type_client = ReadStringIdx();
			idx_q_type_key = ReadStringIdx();
			_q_effect_ratio = readInt();
			_q_overlay = readInt();
			_q_overlay_maxcount = readInt();
			_q_conflict = readInt();
			_q_replace_level = readInt();
			_q_buff_shape = readInt();
			// q_swf_over is followed by both a target and a duration integer, while q_swf_obtain
			// is followed only by a target, and this difference must be kept when editing the
			// reads.
			idx_q_swf_over = ReadStringIdx();
			_q_swf_over_target = readInt();
			_q_swf_over_time = readInt();
			idx_q_swf_obtain = ReadStringIdx();
			_q_swf_obtain_target = readInt();
			idx_q_swf = ReadStringIdx();
			_q_swf_group = readInt();
			_q_buffswf_location = readInt();
			idx_q_ico = ReadStringIdx();
			_q_client_memory = readInt();
			_q_type = readInt();
			_q_effect_type = readInt();
			idx_q_buff_limit = ReadStringIdx();
			_q_hurt_type = readInt();
			_q_prification_clean = readInt();
			idx_q_models = ReadStringIdx();
			// The method reports success unconditionally and does not check any value it read.
			return true;
		}

		/// <summary>
		/// Backing fields follow the read order: every text column has an idx_ integer from the row
		/// and a string override that starts null.
		/// </summary>
		private int _q_buff_id;

		private int idx_q_buff_name;
		string _q_buff_name;

		private int idx_q_buff_describe;
		string _q_buff_describe;

		private int idx_q_effect_prompt;
		string _q_effect_prompt;

		private int idx_q_effect_vanish;
		string _q_effect_vanish;

		private int _q_cast_type;

		private int idx_q_action_type_client;
		string _q_action_type_client;

		private int idx_q_type_key;
		string _q_type_key;

		private int _q_effect_ratio;
		private int _q_overlay;
		private int _q_overlay_maxcount;
		private int _q_conflict;
		private int _q_replace_level;
		private int _q_buff_shape;

		private int idx_q_swf_over;
		string _q_swf_over;

		private int _q_swf_over_target;
		private int _q_swf_over_time;

		private int idx_q_swf_obtain;
		string _q_swf_obtain;

		private int _q_swf_obtain_target;

		private int idx_q_swf;
		string _q_swf;

		private int _q_swf_group;
		private int _q_buffswf_location;

		private int idx_q_ico;
		string _q_ico;

		private int _q_client_memory;
		private int _q_type;
		private int _q_effect_type;

		private int idx_q_buff_limit;
		string _q_buff_limit;

		private int _q_hurt_type;
		private int _q_prification_clean;

		private int idx_q_models;
		string _q_models;


	}
}
