/*
 * Holds one row of q_ar_function: reading() takes two ints and then a string index, in that order,
 * and q_action resolves its index through GetString on each get until a non-null value is set.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_ar_function
	/// 
	public class CArFunction : CfgBean
	{
		public CArFunction()
		{
		}

		public static string TableName = "q_ar_function";

		private int _q_id;

		private int _q_job;

		private int idx_q_action;
		private string _q_action;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public int q_job {
			get{ return _q_job; }
			set{ _q_job = value; }
		}

		public string q_action {
			get{ return _q_action == null ? GetString(idx_q_action) : _q_action; }
			set{ _q_action = value; }
		}


		protected override bool reading()
		{
			_q_id = readInt();
			_q_job = readInt();
			idx_q_action = ReadStringIdx();

			return true;
		}
	}
}
