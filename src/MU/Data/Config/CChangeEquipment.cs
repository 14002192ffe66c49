/*
 * Holds one q_change_equipment row: reading takes eleven columns, five integers and six string
 * indexes. Resource properties such as q_weapon, q_wing and q_wing_ani return an assigned value if
 * one is present. Otherwise they return the GetString result for the index read from the row. The
 * read order is the column order, so it must be kept in step with the table when columns change.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

// 换装表
namespace MU.Data.Config
{
	public class CChangeEquipment  : CfgBean
	{
		public CChangeEquipment()
		{
		}

		public static string TableName = "q_change_equipment";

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

		// 拍照动画摄像机
		public string q_cartoon_camera
		{
			get
			{
				return _q_cartoon_camera== null? GetString(idx_q_cartoon_camera): _q_cartoon_camera;
			}
			set
			{
				_q_cartoon_camera = value;
			}
		}

		// 职业类型
		public int q_occupation_type
		{
			get
			{
				return _q_occupation_type;
			}
			set
			{
				_q_occupation_type = value;
			}
		}

		// 换装资源
		public string q_equip_resource
		{
			get
			{
				return _q_equip_resource== null? GetString(idx_q_equip_resource): _q_equip_resource;
			}
			set
			{
				_q_equip_resource = value;
			}
		}

		// 武器
		public string q_weapon
		{
			get
			{
				return _q_weapon== null? GetString(idx_q_weapon): _q_weapon;
			}
			set
			{
				_q_weapon = value;
			}
		}

		// 副武器
		public string q_deputy_weapon
		{
			get
			{
				return _q_deputy_weapon== null? GetString(idx_q_deputy_weapon): _q_deputy_weapon;
			}
			set
			{
				_q_deputy_weapon = value;
			}
		}

		// 翅膀
		public string q_wing
		{
			get
			{
				return _q_wing== null? GetString(idx_q_wing): _q_wing;
			}
			set
			{
				_q_wing = value;
			}
		}

		// 翅膀动作
		public string q_wing_ani
		{
			get
			{
				return _q_wing_ani== null? GetString(idx_q_wing_ani): _q_wing_ani;
			}
			set
			{
				_q_wing_ani = value;
			}
		}

		// 眨眼ID数组——由5个id组成数组存放在一个字符串中，用,分隔开，其中一个为1表示开启
		public int q_blink_id01
		{
			get
			{
				// q_blink_id01 and q_blink_id02 are two separate integer columns read one after
				// the other, and each holds a single int.
				return _q_blink_id01;
			}
			set
			{
				_q_blink_id01 = value;
			}
		}

		// 眨眼ID数组——由5个id组成数组存放在一个字符串中，用,分隔开，其中一个为1表示开启
		public int q_blink_id02
		{
			get
			{
				return _q_blink_id02;
			}
			set
			{
				_q_blink_id02 = value;
			}
		}

		// 眨眼间隔概率——瞳孔id，得出的间隔时间概率
		public int q_blink_ratio
		{
			get
			{
				// Stored and returned as an integer without scaling, so any conversion into a
				// probability happens outside this class.
				return _q_blink_ratio;
			}
			set
			{
				_q_blink_ratio = value;
			}
		}

		/// <summary>
		/// Six text columns sit between q_occupation_type and q_blink_id01, so the three trailing
		/// integers are read only after all the resource indexes.
		/// </summary>
		protected override bool reading( )
		{
			_q_id = readInt();
			idx_q_cartoon_camera = ReadStringIdx();
			_q_occupation_type = readInt();
			idx_q_equip_resource = ReadStringIdx();
			idx_q_weapon = ReadStringIdx();
			idx_q_deputy_weapon = ReadStringIdx();
			idx_q_wing = ReadStringIdx();
			idx_q_wing_ani = ReadStringIdx();
			_q_blink_id01 = readInt();
			_q_blink_id02 = readInt();
			_q_blink_ratio = readInt();
			return true;
		}

		/// <summary>
		/// Fields start at 0 or null and hold their row values only after reading completes.
		/// </summary>
		private int _q_id;

		private int idx_q_cartoon_camera;
		string _q_cartoon_camera;

		private int _q_occupation_type;

		private int idx_q_equip_resource;
		string _q_equip_resource;

		private int idx_q_weapon;
		string _q_weapon;

		private int idx_q_deputy_weapon;
		string _q_deputy_weapon;

		private int idx_q_wing;
		string _q_wing;

		private int idx_q_wing_ani;
		string _q_wing_ani;

		private int _q_blink_id01;
		private int _q_blink_id02;
		private int _q_blink_ratio;


	}
}
