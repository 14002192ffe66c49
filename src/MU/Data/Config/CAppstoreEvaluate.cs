/*
 * Holds one row of the q_appstore_evaluate table, which reading() fills from the CfgBean stream as
 * an int id, two string indexes and then an int. The two string columns stay as indexes and are
 * resolved through GetString only when read, unless a setter has stored a value.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_appstore_evaluate
	/// 
	public class CAppstoreEvaluate : CfgBean
	{
		public CAppstoreEvaluate()
		{
		}

		public static string TableName = "q_appstore_evaluate";

		private int _q_id;

        //评价类型
		private int idx_q_type;
		private string _q_type;

        //评价描述
		private int idx_q_value;
		private string _q_value;

        //评价文本
		private int _q_tips;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public string q_type {
			get{ return _q_type == null ? GetString(idx_q_type) : _q_type; }
			set{ _q_type = value; }
		}

		public string q_value {
			get{ return _q_value == null ? GetString(idx_q_value) : _q_value; }
			set{ _q_value = value; }
		}

		public int q_tips {
			get{ return _q_tips; }
			set{ _q_tips = value; }
		}


		protected override bool reading()
		{
			_q_id = readInt();
			idx_q_type = ReadStringIdx();
			idx_q_value = ReadStringIdx();
			_q_tips = readInt();

			return true;
		}
	}
}
