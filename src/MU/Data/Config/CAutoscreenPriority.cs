/*
 * Holds one q_autoscreen_priority row of four ints: id, q_pkmodel, type and priority, which
 * reading() reads in that order. The values are stored unchecked, and the properties read and
 * overwrite the fields directly.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_autoscreen_priority
	/// 
	public class CAutoscreenPriority : CfgBean
	{
		public CAutoscreenPriority()
		{
		}

		public static string TableName = "q_autoscreen_priority";

		private int _q_id;

		private int _q_pkmodel;

		private int _q_type;

		private int _q_priority;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public int q_pkmodel {
			get{ return _q_pkmodel; }
			set{ _q_pkmodel = value; }
		}

		public int q_type {
			get{ return _q_type; }
			set{ _q_type = value; }
		}

		public int q_priority {
			get{ return _q_priority; }
			set{ _q_priority = value; }
		}


		protected override bool reading()
		{
			_q_id = readInt();
			_q_pkmodel = readInt();
			_q_type = readInt();
			_q_priority = readInt();

			return true;
		}
	}
}
