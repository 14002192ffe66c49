/*
 * Holds one row of the q_books_map table as typed properties. reading pulls nine columns in a
 * fixed order. The four integer columns go straight into fields. For the five text columns it
 * keeps only an index returned by ReadStringIdx. Each text getter resolves that index through
 * GetString whenever no value has been assigned, so a setter overrides the table text until it is
 * set back to null. The read order must match the row layout column by column.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

// 传书任务地图表
namespace MU.Data.Config
{
	public class CBooksMap  : CfgBean
	{
		public CBooksMap()
		{
		}

		/// <summary>
		/// TableName is a static, writable field shared by every CBooksMap instance, and it holds
		/// the name of the table this class reads rows from.
		/// </summary>
		public static string TableName = "q_books_map";

		// 地图ID
		public int q_map_id
		{
			get
			{
				return _q_map_id;
			}
			set
			{
				_q_map_id = value;
			}
		}

		// 地图名称
		public string q_map_name
		{
			get
			{
				// Nothing is cached here: while _q_map_name is null, every access calls GetString
				// again, and after q_map_name = "x" the getter returns "x" with no lookup.
				return _q_map_name== null? GetString(idx_q_map_name): _q_map_name;
			}
			set
			{
				_q_map_name = value;
			}
		}

		// 出现顺序
		public int q_order
		{
			get
			{
				return _q_order;
			}
			set
			{
				_q_order = value;
			}
		}

		// 普通怪数量
		public int q_common_num
		{
			get
			{
				return _q_common_num;
			}
			set
			{
				_q_common_num = value;
			}
		}

		// 普通怪随机属性
		public string q_common_attr
		{
			get
			{
				return _q_common_attr== null? GetString(idx_q_common_attr): _q_common_attr;
			}
			set
			{
				_q_common_attr = value;
			}
		}

		// BOSS附加属性ID
		public string q_boss_add
		{
			get
			{
				return _q_boss_add== null? GetString(idx_q_boss_add): _q_boss_add;
			}
			set
			{
				_q_boss_add = value;
			}
		}

		// 特殊BOSS统一附加属性ID
		public string q_boss_special_add
		{
			get
			{
				return _q_boss_special_add== null? GetString(idx_q_boss_special_add): _q_boss_special_add;
			}
			set
			{
				_q_boss_special_add = value;
			}
		}

		// 特殊BOSS数量
		public int q_special_num
		{
			get
			{
				return _q_special_num;
			}
			set
			{
				_q_special_num = value;
			}
		}

		// 特殊BOSS个人附加属性
		public string q_special_attr
		{
			get
			{
				return _q_special_attr== null? GetString(idx_q_special_attr): _q_special_attr;
			}
			set
			{
				_q_special_attr = value;
			}
		}

		protected override bool reading( )
		{
			_q_map_id = readInt();
			idx_q_map_name = ReadStringIdx();
			_q_order = readInt();
			_q_common_num = readInt();
			idx_q_common_attr = ReadStringIdx();
			idx_q_boss_add = ReadStringIdx();
			idx_q_boss_special_add = ReadStringIdx();
			_q_special_num = readInt();
			idx_q_special_attr = ReadStringIdx();
			return true;
		}

		private int _q_map_id;

		private int idx_q_map_name;
		string _q_map_name;

		private int _q_order;
		private int _q_common_num;

		private int idx_q_common_attr;
		string _q_common_attr;

		private int idx_q_boss_add;
		string _q_boss_add;

		private int idx_q_boss_special_add;
		string _q_boss_special_add;

		private int _q_special_num;

		private int idx_q_special_attr;
		string _q_special_attr;


	}
}
