/*
 * Holds one q_chapter row: reading consumes eleven columns, seven integers and four string
 * indexes, in the order the properties are declared. Integer columns such as q_npc and q_map are
 * returned as stored. q_ring_map, q_attribute, q_equip and q_task resolve their index through
 * GetString until a value is assigned.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

// 副本配置表
namespace MU.Data.Config
{
	public class CChapter  : CfgBean
	{
		public CChapter()
		{
		}

		public static string TableName = "q_chapter";

		// 地区id
		public int q_id
		{
			get
			{
				return _q_id;
			}
			set
			{
				_q_id = value;
			}
		}

		// 所属小地图
		public int q_npc
		{
			get
			{
				return _q_npc;
			}
			set
			{
				_q_npc = value;
			}
		}

		// 所属环数
		public int q_ring
		{
			get
			{
				return _q_ring;
			}
			set
			{
				_q_ring = value;
			}
		}

		// 环所属打开地图
		public string q_ring_map
		{
			get
			{
				// The opened maps are held as a single string, and this class does not split it
				// into map ids.
				return _q_ring_map== null? GetString(idx_q_ring_map): _q_ring_map;
			}
			set
			{
				_q_ring_map = value;
			}
		}

		// 所属大地图
		public int q_map
		{
			get
			{
				return _q_map;
			}
			set
			{
				_q_map = value;
			}
		}

		// 属性
		public string q_attribute
		{
			get
			{
				return _q_attribute== null? GetString(idx_q_attribute): _q_attribute;
			}
			set
			{
				_q_attribute = value;
			}
		}

		// 装备
		public string q_equip
		{
			get
			{
				// q_equip is text in this table, unlike the integer q_equip in CChangshow.
				return _q_equip== null? GetString(idx_q_equip): _q_equip;
			}
			set
			{
				_q_equip = value;
			}
		}

		// 护甲 强化等级
		public int q_armor_strength
		{
			get
			{
				return _q_armor_strength;
			}
			set
			{
				_q_armor_strength = value;
			}
		}

		// 武器 强化等级
		public int q_weapon_strength
		{
			get
			{
				return _q_weapon_strength;
			}
			set
			{
				_q_weapon_strength = value;
			}
		}

		/// <summary>
		/// q_magicbook_level is the tenth column, read as an integer between q_weapon_strength and
		/// q_task.
		/// </summary>
		public int q_magicbook_level
		{
			get
			{
				return _q_magicbook_level;
			}
			set
			{
				_q_magicbook_level = value;
			}
		}

		// 任务ID
		public string q_task
		{
			get
			{
				return _q_task== null? GetString(idx_q_task): _q_task;
			}
			set
			{
				_q_task = value;
			}
		}

		/// <summary>
		/// The armor strength, weapon strength and magic book level integers are read back to back,
		/// so swapping two of those reads would exchange their values with no type mismatch to
		/// reveal it.
		/// </summary>
		protected override bool reading( )
		{
			_q_id = readInt();
			_q_npc = readInt();
			_q_ring = readInt();
			idx_q_ring_map = ReadStringIdx();
			_q_map = readInt();
			idx_q_attribute = ReadStringIdx();
			idx_q_equip = ReadStringIdx();
			_q_armor_strength = readInt();
			_q_weapon_strength = readInt();
			_q_magicbook_level = readInt();
			idx_q_task = ReadStringIdx();
			return true;
		}

		private int _q_id;
		private int _q_npc;
		private int _q_ring;

		private int idx_q_ring_map;
		string _q_ring_map;

		private int _q_map;

		private int idx_q_attribute;
		string _q_attribute;

		private int idx_q_equip;
		string _q_equip;

		private int _q_armor_strength;
		private int _q_weapon_strength;
		private int _q_magicbook_level;

		private int idx_q_task;
		string _q_task;


	}
}
