/*
 * Holds one q_brick_reward row: reading takes q_id and q_invade_num as integers and q_head_icon as
 * a string index, which the getter resolves with GetString unless a value was assigned.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
using MU;

namespace MU.Data.Config
{
	public class CBrickReward  : CfgBean
	{
		public CBrickReward()
		{
		}

		public static string TableName = "q_brick_reward";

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

		// A代表最大值
		public int q_invade_num
		{
			get
			{
				return _q_invade_num;
			}
			set
			{
				_q_invade_num = value;
			}
		}

		// 头像ICO图片
		public string q_head_icon
		{
			get
			{
				return _q_head_icon== null? GetString(idx_q_head_icon): _q_head_icon;
			}
			set
			{
				_q_head_icon = value;
			}
		}

		/// <summary>
		/// Returns true unconditionally once the three reads finish.
		/// </summary>
		protected override bool reading( )
		{
			_q_id = readInt();
			_q_invade_num = readInt();
			idx_q_head_icon = ReadStringIdx();
			return true;
		}

		private int _q_id;
		private int _q_invade_num;

		private int idx_q_head_icon;
		string _q_head_icon;


	}
}
