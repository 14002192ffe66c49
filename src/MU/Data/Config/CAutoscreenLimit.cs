/*
 * Holds one q_autoscreen_limit row of four ints: id, type, q_screen_quilty_type and a limit.
 * reading() fills them in that order from the stream. The values are stored as read, with no range
 * checks, and every property is a plain get/set over its field.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_autoscreen_limit
	/// 
	public class CAutoscreenLimit : CfgBean
	{
		public CAutoscreenLimit()
		{
		}

		public static string TableName = "q_autoscreen_limit";

		private int _q_id;

		private int _q_type;

		private int _q_screen_quilty_type;

		private int _q_limit;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public int q_type {
			get{ return _q_type; }
			set{ _q_type = value; }
		}

		public int q_screen_quilty_type {
			get{ return _q_screen_quilty_type; }
			set{ _q_screen_quilty_type = value; }
		}

		public int q_limit {
			get{ return _q_limit; }
			set{ _q_limit = value; }
		}


		protected override bool reading()
		{
			_q_id = readInt();
			_q_type = readInt();
			_q_screen_quilty_type = readInt();
			_q_limit = readInt();

			return true;
		}
	}
}
