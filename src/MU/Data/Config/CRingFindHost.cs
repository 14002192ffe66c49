/*
 * Holds one row of the ring find host table. Its integer columns are the id, stage, star target,
 * suit number and reward ring, and its text columns are the job limit, attribute, equipment and
 * suit targets, recommended equipment, reward and description. reading() consumes twelve values in
 * column order: five integers stored directly and seven string indexes. Each text property
 * resolves its index through GetString on every read, unless a value has been assigned through its
 * setter.
 */
namespace MU.Data.Config {
	public class CRingFindHost: CfgBean {
		public CRingFindHost() {
		}
		public static string TableName = "q_ring_find_host";
		private int _q_id;
		public int q_id {
			set {
				_q_id = value;
			}
			get {
				return _q_id;
			}
		}
		private int idx_q_job_limit;
		private string _q_job_limit;
		public string q_job_limit {
			set {
				_q_job_limit = value;
			}
			get {
				// Job limit is kept as text, so any list it holds is split by the code that reads
				// it.
				return _q_job_limit == null ? GetString(idx_q_job_limit) : _q_job_limit;
			}
		}
		private int _q_stage;
		public int q_stage {
			set {
				_q_stage = value;
			}
			get {
				return _q_stage;
			}
		}
		private int idx_q_attribute_target;
		private string _q_attribute_target;
		public string q_attribute_target {
			set {
				_q_attribute_target = value;
			}
			get {
				return _q_attribute_target == null ? GetString(idx_q_attribute_target) : _q_attribute_target;
			}
		}
		private int idx_q_equip_target;
		private string _q_equip_target;
		public string q_equip_target {
			set {
				_q_equip_target = value;
			}
			get {
				return _q_equip_target == null ? GetString(idx_q_equip_target) : _q_equip_target;
			}
		}
		/// <summary>
		/// Star target and suit number are integers, read back to back between the equipment target
		/// and suit target strings.
		/// </summary>
		private int _q_star_target;
		public int q_star_target {
			set {
				_q_star_target = value;
			}
			get {
				return _q_star_target;
			}
		}
		private int _q_suit_number;
		public int q_suit_number {
			set {
				_q_suit_number = value;
			}
			get {
				return _q_suit_number;
			}
		}
		private int idx_q_suit_target;
		private string _q_suit_target;
		public string q_suit_target {
			set {
				_q_suit_target = value;
			}
			get {
				return _q_suit_target == null ? GetString(idx_q_suit_target) : _q_suit_target;
			}
		}
		private int idx_q_recommend_equipe;
		private string _q_recommend_equipe;
		public string q_recommend_equipe {
			set {
				_q_recommend_equipe = value;
			}
			get {
				return _q_recommend_equipe == null ? GetString(idx_q_recommend_equipe) : _q_recommend_equipe;
			}
		}
		private int idx_q_reward;
		private string _q_reward;
		public string q_reward {
			set {
				_q_reward = value;
			}
			get {
				return _q_reward == null ? GetString(idx_q_reward) : _q_reward;
			}
		}
		/// <summary>
		/// The reward ring is an integer, while the general reward just before it is a text column.
		/// </summary>
		private int _q_reward_ring;
		public int q_reward_ring {
			set {
				_q_reward_ring = value;
			}
			get {
				return _q_reward_ring;
			}
		}
		private int idx_q_desc;
		private string _q_desc;
		public string q_desc {
			set {
				_q_desc = value;
			}
			get {
				return _q_desc == null ? GetString(idx_q_desc) : _q_desc;
			}
		}
		/// <summary>
		/// The read calls take no position, so this order must mirror the row's columns.
		/// Interleaving readInt and ReadStringIdx in the wrong slot would misassign every later
		/// field. The method returns true with no checks.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			// The job limit is a string index read between the id and the stage integers.
			idx_q_job_limit = ReadStringIdx();
			_q_stage = readInt();
			idx_q_attribute_target = ReadStringIdx();
			idx_q_equip_target = ReadStringIdx();
			_q_star_target = readInt();
			_q_suit_number = readInt();
			idx_q_suit_target = ReadStringIdx();
			idx_q_recommend_equipe = ReadStringIdx();
			idx_q_reward = ReadStringIdx();
			_q_reward_ring = readInt();
			// The description is the final column of the row.
			idx_q_desc = ReadStringIdx();
			return true;
		}
	}
}
