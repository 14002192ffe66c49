/*
 * Holds one q_goodsInvest row: an id, a day count and an awards string. The awards text is fetched
 * by its index through GetString whenever q_awards is read without a value having been assigned.
 */
namespace MU.Data.Config {
	public class CGoodsinvest : CfgBean {
		public CGoodsinvest() {
		}

		public static string TableName = "q_goodsInvest";

		private int _q_id;
		public int q_id {
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_days;
		public int q_days {
			get { return _q_days; }
			set { _q_days = value; }
		}
		private int idx_q_awards;
		private string _q_awards;
		public string q_awards {
			get { return _q_awards == null ? GetString(idx_q_awards) : _q_awards; }
			set { _q_awards = value; }
		}

		protected override bool reading() {
			_q_id = readInt();
			_q_days = readInt();
			idx_q_awards = ReadStringIdx();
			return true;
		}
	};
}
