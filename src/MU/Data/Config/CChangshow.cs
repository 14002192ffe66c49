/*
 * Holds one q_changshow row: reading walks sixteen columns in order, nine integers and seven
 * string indexes. Text properties such as q_name, q_icon and q_task_id resolve their index through
 * GetString on each access unless a value has been assigned, and assigning null restores that
 * lookup. Unlike the similarly named string columns in CChangeEquipment, q_weapon,
 * q_deputy_weapon, q_equip and q_wing are integers in this table.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

// 时装表配置
namespace MU.Data.Config
{
	public class CChangshow  : CfgBean
	{
		public CChangshow()
		{
		}

		public static string TableName = "q_changshow";

		// ID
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

		// 时装模型资源
		public string q_model_resourse
		{
			get
			{
				return _q_model_resourse== null? GetString(idx_q_model_resourse): _q_model_resourse;
			}
			set
			{
				_q_model_resourse = value;
			}
		}

		// 测试用武器（枪）
		public int q_weapon
		{
			get
			{
				// An integer read directly by readInt, so no GetString lookup is involved.
				return _q_weapon;
			}
			set
			{
				_q_weapon = value;
			}
		}

		// 测试用副武装备（刀）
		public int q_deputy_weapon
		{
			get
			{
				return _q_deputy_weapon;
			}
			set
			{
				_q_deputy_weapon = value;
			}
		}

		// 测试用换装ID
		public int q_equip
		{
			get
			{
				return _q_equip;
			}
			set
			{
				_q_equip = value;
			}
		}

		// 测试用翅膀ID
		public int q_wing
		{
			get
			{
				return _q_wing;
			}
			set
			{
				_q_wing = value;
			}
		}

		// 测试用主角技能ID
		public string q_skill
		{
			get
			{
				// q_skill is text, so several skill ids would come back as one unparsed string.
				return _q_skill== null? GetString(idx_q_skill): _q_skill;
			}
			set
			{
				_q_skill = value;
			}
		}

		// 测试用技能替换表ID
		public string q_skill_change
		{
			get
			{
				return _q_skill_change== null? GetString(idx_q_skill_change): _q_skill_change;
			}
			set
			{
				_q_skill_change = value;
			}
		}

		// ICO
		public string q_icon
		{
			get
			{
				// With no assigned icon, each access returns GetString(idx_q_icon), and after
				// q_icon = "a" it returns "a" without a lookup.
				return _q_icon== null? GetString(idx_q_icon): _q_icon;
			}
			set
			{
				_q_icon = value;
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

		// 武器特效ID
		public int q_effect_rightweapon
		{
			get
			{
				return _q_effect_rightweapon;
			}
			set
			{
				_q_effect_rightweapon = value;
			}
		}

		// 副武器特效ID
		public int q_effect_leftweapon
		{
			get
			{
				return _q_effect_leftweapon;
			}
			set
			{
				_q_effect_leftweapon = value;
			}
		}

		// 衣服特效ID
		public int q_effect_clothes
		{
			get
			{
				return _q_effect_clothes;
			}
			set
			{
				_q_effect_clothes = value;
			}
		}

		// 套装特效ID
		public int q_effect_suit
		{
			get
			{
				return _q_effect_suit;
			}
			set
			{
				_q_effect_suit = value;
			}
		}

		// 任务ID
		public string q_task_id
		{
			get
			{
				// Although the name suggests an id, q_task_id is a text column and is returned as
				// a string.
				return _q_task_id== null? GetString(idx_q_task_id): _q_task_id;
			}
			set
			{
				_q_task_id = value;
			}
		}

		/// <summary>
		/// The four effect ids are read one after another near the end, after q_desc and before
		/// q_task_id, so inserting a column among them would shift every later value.
		/// </summary>
		protected override bool reading( )
		{
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			idx_q_model_resourse = ReadStringIdx();
			_q_weapon = readInt();
			_q_deputy_weapon = readInt();
			_q_equip = readInt();
			_q_wing = readInt();
			idx_q_skill = ReadStringIdx();
			idx_q_skill_change = ReadStringIdx();
			idx_q_icon = ReadStringIdx();
			idx_q_desc = ReadStringIdx();
			_q_effect_rightweapon = readInt();
			_q_effect_leftweapon = readInt();
			_q_effect_clothes = readInt();
			_q_effect_suit = readInt();
			idx_q_task_id = ReadStringIdx();
			return true;
		}

		/// <summary>
		/// Each text column pairs an idx_ integer set by reading with a string field that stays
		/// null until a setter assigns it.
		/// </summary>
		private int _q_id;

		private int idx_q_name;
		string _q_name;

		private int idx_q_model_resourse;
		string _q_model_resourse;

		private int _q_weapon;
		private int _q_deputy_weapon;
		private int _q_equip;
		private int _q_wing;

		private int idx_q_skill;
		string _q_skill;

		private int idx_q_skill_change;
		string _q_skill_change;

		private int idx_q_icon;
		string _q_icon;

		private int idx_q_desc;
		string _q_desc;

		private int _q_effect_rightweapon;
		private int _q_effect_leftweapon;
		private int _q_effect_clothes;
		private int _q_effect_suit;

		private int idx_q_task_id;
		string _q_task_id;


	}
}
