namespace MU.Data.Config {
	/// <summary>
	/// One row of the "q_effect" table: a gem (rare star) glow effect. q_type is the effect type the
	/// server sends, q_point the equipment slot (EM_EquWearType) that shows it, q_gam_level the gem
	/// level the glow stands for, and q_link_points the slots ("1;2;3") whose stars add up to that
	/// slot's gem level.
	/// </summary>
	public class CEffect : CfgBean {
		public CEffect() {
		}

		public static string TableName = "q_effect";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_type;
		public int q_type {
			get { return _q_type; }
			set { _q_type = value; }
		}
		private int _q_point;
		public int q_point {
			get { return _q_point; }
			set { _q_point = value; }
		}
		private int _q_gam_level;
		public int q_gam_level {
			get { return _q_gam_level; }
			set { _q_gam_level = value; }
		}
		private int idx_q_link_points;
		private string _q_link_points;
		public string q_link_points {
			get { return _q_link_points == null ? GetString(idx_q_link_points) : _q_link_points; }
			set { _q_link_points = value; }
		}

		/// <summary>The gem level of this effect (the name the callers read).</summary>
		public int _gamLevel {
			get { return _q_gam_level; }
		}

		protected override bool reading() {
			_q_id = readInt();
			_q_type = readInt();
			_q_point = readInt();
			_q_gam_level = readInt();
			idx_q_link_points = ReadStringIdx();
			return true;
		}
	}
}
