/*
 * Holds one level row from q_character: reading fills thirteen numeric columns and no strings, so
 * every getter simply returns its field. Twelve columns come from readInt, and only q_exp comes
 * from readLong, matching its long type. Rows carry no names, so the read order is the only link
 * between a column and its property.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

// 角色-等级MAP表
namespace MU.Data.Config
{
	public class CCharacter  : CfgBean
	{
		public CCharacter()
		{
		}

		public static string TableName = "q_character";

		// 等级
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

		// 当前等级累积奖励经验
		public int q_rexp
		{
			get
			{
				return _q_rexp;
			}
			set
			{
				_q_rexp = value;
			}
		}

		// 当前等级累积奖励金币
		public int q_remoney
		{
			get
			{
				return _q_remoney;
			}
			set
			{
				_q_remoney = value;
			}
		}

		// 升级经验
		public long q_exp
		{
			// This is the only 64-bit property; keep its type and the readLong call together,
			// because an int field cannot take readLong's result without a cast.
			get
			{
				return _q_exp;
			}
			set
			{
				_q_exp = value;
			}
		}

		// 当前等级经验开关
		public int q_exp_switch
		{
			get
			{
				return _q_exp_switch;
			}
			set
			{
				_q_exp_switch = value;
			}
		}

		// 释放预警（百分比）
		public int q_hp_warning
		{
			// Stored as a whole-number percentage with no scaling here, so for example 30 stays 30
			// rather than 0.3.
			get
			{
				return _q_hp_warning;
			}
			set
			{
				_q_hp_warning = value;
			}
		}

		// 释放预警（百分比-专供BOSS）
		public int q_hp_warning_boss
		{
			get
			{
				return _q_hp_warning_boss;
			}
			set
			{
				_q_hp_warning_boss = value;
			}
		}

		// 当前等级每日奖励经验
		public int q_daily_rexp
		{
			get
			{
				return _q_daily_rexp;
			}
			set
			{
				_q_daily_rexp = value;
			}
		}

		// 等级升级血量恢复
		public int q_ring_maxHp
		{
			get
			{
				return _q_ring_maxHp;
			}
			set
			{
				_q_ring_maxHp = value;
			}
		}

		// 角色升级的时候装备表记录等级编号
		public int q_equip_effect
		{
			get
			{
				return _q_equip_effect;
			}
			set
			{
				_q_equip_effect = value;
			}
		}

		// 角色升级的时候角色等级显示表记录Id主键(武器)
		public int q_weapon_effect
		{
			get
			{
				return _q_weapon_effect;
			}
			set
			{
				_q_weapon_effect = value;
			}
		}

		// 门神标准伤害
		public int q_standard_damage_puppet
		{
			get
			{
				return _q_standard_damage_puppet;
			}
			set
			{
				_q_standard_damage_puppet = value;
			}
		}

		// 木偶血量
		public int q_puppet_hp
		{
			get
			{
				return _q_puppet_hp;
			}
			set
			{
				_q_puppet_hp = value;
			}
		}

		protected override bool reading( )
		{
			_q_level = readInt();
			_q_rexp = readInt();
			_q_remoney = readInt();
			// q_exp is the fourth column and uses readLong, and the nine reads after it depend on
			// it staying in that position.
			_q_exp = readLong();
			_q_exp_switch = readInt();
			_q_hp_warning = readInt();
			_q_hp_warning_boss = readInt();
			_q_daily_rexp = readInt();
			_q_ring_maxHp = readInt();
			_q_equip_effect = readInt();
			_q_weapon_effect = readInt();
			_q_standard_damage_puppet = readInt();
			_q_puppet_hp = readInt();
			// Returns true without checking any value it read.
			return true;
		}

		private int _q_level;
		private int _q_rexp;
		private int _q_remoney;
		private long _q_exp;
		private int _q_exp_switch;
		private int _q_hp_warning;
		private int _q_hp_warning_boss;
		private int _q_daily_rexp;
		private int _q_ring_maxHp;
		private int _q_equip_effect;
		private int _q_weapon_effect;
		private int _q_standard_damage_puppet;
		private int _q_puppet_hp;


	}
}
