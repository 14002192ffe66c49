namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_magicbook_skilleffect" table. The first column (q_id) is the key the table is read by.
	/// </summary>
	public class CMagicbookSkilleffect : CfgBean {
		public CMagicbookSkilleffect() {
		}

		public static string TableName = "q_magicbook_skilleffect";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int idx_attack_id;
		private string _attack_id;
		public string attack_id {
			get { return _attack_id == null ? GetString(idx_attack_id) : _attack_id; }
			set { _attack_id = value; }
		}
		private int _effect_type;
		public int effect_type {
			get { return _effect_type; }
			set { _effect_type = value; }
		}
		private int idx_round_effect_id;
		private string _round_effect_id;
		public string round_effect_id {
			get { return _round_effect_id == null ? GetString(idx_round_effect_id) : _round_effect_id; }
			set { _round_effect_id = value; }
		}
		private int _round_effect_time;
		public int round_effect_time {
			get { return _round_effect_time; }
			set { _round_effect_time = value; }
		}
		/// <summary>
		/// Flight speed of the skill's projectile, in thousandths (2000 flies at 2.0).
		/// </summary>
		private int _q_fly_speed;
		public int q_fly_speed {
			get { return _q_fly_speed; }
			set { _q_fly_speed = value; }
		}

		/// <summary>
		/// Reads the columns in table order; string columns keep only their string-table index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_attack_id = ReadStringIdx();
			_effect_type = readInt();
			idx_round_effect_id = ReadStringIdx();
			_round_effect_time = readInt();
			_q_fly_speed = readInt();
			return true;
		}
	}
}
