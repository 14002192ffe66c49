/*
 * Holds one q_artifact_extract row keyed by artifact level, with eight cost and attribute columns
 * stored as string indexes and three experience values stored as ints. reading() takes the level,
 * then all eight string indexes, then the three ints. Each string property resolves its index
 * through GetString on access unless a value has been assigned, and no parsing of those strings
 * happens here.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_artifact_extract
	/// 
	public class CArtifactExtract : CfgBean
	{
		public CArtifactExtract()
		{
		}

		public static string TableName = "q_artifact_extract";

        //神器等级
		private int _q_level;

        //提升阶数名称消耗
		private int idx_q_steplv;
		private string _q_steplv;

        //强化消耗
		private int idx_q_intensify;
		private string _q_intensify;

        //追加消耗
		private int idx_q_append;
		private string _q_append;

        //转职卓越个数
		private int idx_q_zhuoyue_num;
		/// <summary>
		/// This column is kept as a string even though its comment names a count, so callers get
		/// the raw column text rather than a number.
		/// </summary>
		private string _q_zhuoyue_num;

        //转职卓越属性
		private int idx_q_zhuoyue_attribute;
		private string _q_zhuoyue_attribute;

        //提升阶数名称卓越消耗
		private int idx_q_steplv_zhuoyue;
		private string _q_steplv_zhuoyue;

        //强化卓越消耗
		private int idx_q_intensify_zhuoyue;
		private string _q_intensify_zhuoyue;

        //追加卓越消耗
		private int idx_q_append_zhuoyue;
		private string _q_append_zhuoyue;

        //金装转职所得经验
		private int _q_gold_exp;

        //玛雅转职代表的经验
		private int _q_maya_exp;

        //提炼等级代表的经验
		private int _q_extract_exp;


		public int q_level {
			get{ return _q_level; }
			set{ _q_level = value; }
		}

		public string q_steplv {
			get{ return _q_steplv == null ? GetString(idx_q_steplv) : _q_steplv; }
			set{ _q_steplv = value; }
		}

		public string q_intensify {
			get{ return _q_intensify == null ? GetString(idx_q_intensify) : _q_intensify; }
			set{ _q_intensify = value; }
		}

		public string q_append {
			get{ return _q_append == null ? GetString(idx_q_append) : _q_append; }
			set{ _q_append = value; }
		}

		public string q_zhuoyue_num {
			get{ return _q_zhuoyue_num == null ? GetString(idx_q_zhuoyue_num) : _q_zhuoyue_num; }
			set{ _q_zhuoyue_num = value; }
		}

		public string q_zhuoyue_attribute {
			get{ return _q_zhuoyue_attribute == null ? GetString(idx_q_zhuoyue_attribute) : _q_zhuoyue_attribute; }
			set{ _q_zhuoyue_attribute = value; }
		}

		/// <summary>
		/// The _zhuoyue columns mirror q_steplv, q_intensify and q_append as separate columns, and
		/// they use the same lazy index lookup.
		/// </summary>
		public string q_steplv_zhuoyue {
			get{ return _q_steplv_zhuoyue == null ? GetString(idx_q_steplv_zhuoyue) : _q_steplv_zhuoyue; }
			set{ _q_steplv_zhuoyue = value; }
		}

		public string q_intensify_zhuoyue {
			get{ return _q_intensify_zhuoyue == null ? GetString(idx_q_intensify_zhuoyue) : _q_intensify_zhuoyue; }
			set{ _q_intensify_zhuoyue = value; }
		}

		public string q_append_zhuoyue {
			get{ return _q_append_zhuoyue == null ? GetString(idx_q_append_zhuoyue) : _q_append_zhuoyue; }
			set{ _q_append_zhuoyue = value; }
		}

		public int q_gold_exp {
			get{ return _q_gold_exp; }
			set{ _q_gold_exp = value; }
		}

		public int q_maya_exp {
			get{ return _q_maya_exp; }
			set{ _q_maya_exp = value; }
		}

		public int q_extract_exp {
			get{ return _q_extract_exp; }
			set{ _q_extract_exp = value; }
		}


		/// <summary>
		/// The three experience ints come after all eight string indexes, not next to q_level. The
		/// stored layout must keep that order, or the experience values would be taken from
		/// string-index slots.
		/// </summary>
		protected override bool reading()
		{
			_q_level = readInt();
			idx_q_steplv = ReadStringIdx();
			idx_q_intensify = ReadStringIdx();
			idx_q_append = ReadStringIdx();
			idx_q_zhuoyue_num = ReadStringIdx();
			idx_q_zhuoyue_attribute = ReadStringIdx();
			idx_q_steplv_zhuoyue = ReadStringIdx();
			idx_q_intensify_zhuoyue = ReadStringIdx();
			idx_q_append_zhuoyue = ReadStringIdx();
			_q_gold_exp = readInt();
			_q_maya_exp = readInt();
			_q_extract_exp = readInt();

			return true;
		}
	}
}
