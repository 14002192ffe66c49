/*
 * Holds one q_artifact level row: level, name, total experience, the attack range, defense and HP
 * for that level, and a q_notice int. reading() fills these from the stream in declaration order.
 * The name stays as a string index that q_name resolves through GetString when it is read.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_artifact
	/// 
	public class CArtifact : CfgBean
	{
		public CArtifact()
		{
		}

		public static string TableName = "q_artifact";

        //神器等级
		private int _q_level;

        //神器等级名称
		private int idx_q_name;
		private string _q_name;

        //总共获得经验
		private int _q_exp;

        //最小攻击
		private int _q_attack_min;

        //最大攻击
		private int _q_attack_max;

        //防御
		private int _q_defense;

        //血量
		private int _q_maxHp;

		private int _q_notice;


		public int q_level {
			get{ return _q_level; }
			set{ _q_level = value; }
		}

		public string q_name {
			get{ return _q_name == null ? GetString(idx_q_name) : _q_name; }
			set{ _q_name = value; }
		}

		public int q_exp {
			get{ return _q_exp; }
			set{ _q_exp = value; }
		}

		public int q_attack_min {
			get{ return _q_attack_min; }
			set{ _q_attack_min = value; }
		}

		public int q_attack_max {
			get{ return _q_attack_max; }
			set{ _q_attack_max = value; }
		}

		public int q_defense {
			get{ return _q_defense; }
			set{ _q_defense = value; }
		}

		public int q_maxHp {
			get{ return _q_maxHp; }
			set{ _q_maxHp = value; }
		}

		public int q_notice {
			get{ return _q_notice; }
			set{ _q_notice = value; }
		}


		/// <summary>
		/// Seven ints and one string index are consumed. The name index sits second, so moving it
		/// would misalign every numeric stat read after it.
		/// </summary>
		protected override bool reading()
		{
			_q_level = readInt();
			idx_q_name = ReadStringIdx();
			_q_exp = readInt();
			_q_attack_min = readInt();
			_q_attack_max = readInt();
			_q_defense = readInt();
			_q_maxHp = readInt();
			_q_notice = readInt();

			return true;
		}
	}
}
