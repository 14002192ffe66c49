/*
 * Holds one q_artifact_remold row of seven ints: id, level, a count, and the attack range, defense
 * and HP values. reading() takes them from the stream in exactly that order and returns true.
 * There are no string columns, so every property just returns or replaces its backing field.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_artifact_remold
	/// 
	public class CArtifactRemold : CfgBean
	{
		public CArtifactRemold()
		{
		}

		public static string TableName = "q_artifact_remold";

		private int _q_id;

		private int _q_level;

		private int _q_count;

		private int _q_attack_min;

		private int _q_attack_max;

		private int _q_defense;

		private int _q_maxHp;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public int q_level {
			get{ return _q_level; }
			set{ _q_level = value; }
		}

		public int q_count {
			get{ return _q_count; }
			set{ _q_count = value; }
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


		/// <summary>
		/// No values are checked here; for example, a q_attack_min larger than q_attack_max is kept
		/// as read.
		/// </summary>
		protected override bool reading()
		{
			_q_id = readInt();
			_q_level = readInt();
			_q_count = readInt();
			_q_attack_min = readInt();
			_q_attack_max = readInt();
			_q_defense = readInt();
			_q_maxHp = readInt();

			return true;
		}
	}
}
