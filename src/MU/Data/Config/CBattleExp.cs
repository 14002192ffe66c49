/*
 * Holds one q_battle_exp row: an int id followed by three long experience gains, one for each
 * level column. reading() takes the id with readInt and the three gains with readLong, in that
 * order, so the stream must hold long values at those positions.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_battle_exp
	/// 
	public class CBattleExp : CfgBean
	{
		public CBattleExp()
		{
		}

		public static string TableName = "q_battle_exp";

		private int _q_id;

        //等级1增加经验
		private long _level1;

        //等级2增加经验
		private long _level2;

        //等级3增加经验
		private long _level3;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public long level1 {
			get{ return _level1; }
			set{ _level1 = value; }
		}

		public long level2 {
			get{ return _level2; }
			set{ _level2 = value; }
		}

		public long level3 {
			get{ return _level3; }
			set{ _level3 = value; }
		}


		protected override bool reading()
		{
			_q_id = readInt();
			_level1 = readLong();
			_level2 = readLong();
			_level3 = readLong();

			return true;
		}
	}
}
