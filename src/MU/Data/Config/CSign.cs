/*
 * Holds one row of the q_sign table: an integer id and date, plus six text columns that are kept
 * as indices and resolved through GetString on access unless a setter supplies a value.
 */
namespace MU.Data.Config
{
    public class CSign : CfgBean
    {
		public static string TableName = "q_sign";
        int _q_id;
        int idx_q_reward_money;
        string _q_reward_money;
        int idx_q_reward;
        string _q_reward;
        int idx_q_reward_show;
        string _q_reward_show;
        int idx_q_vip;
        string _q_vip;
        int idx_q_signvip_icon;
        string _q_signvip_icon;
        int idx_q_pay;
        string _q_pay;
        int _q_date;

        public int q_id { get { return _q_id; } set { _q_id = value; } }
        /// <summary>
        /// Like every string property here, this returns the assigned value if it is non-null, and
        /// otherwise looks up the stored index again on each read.
        /// </summary>
        public string q_reward_money { get { return _q_reward_money == null ? GetString(idx_q_reward_money) : _q_reward_money; } set { _q_reward_money = value; } }
        public string q_reward { get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; } set { _q_reward = value; } }
        public string q_reward_show { get { return _q_reward_show == null ? GetString(idx_q_reward_show) : _q_reward_show; } set { _q_reward_show = value; } }
        public string q_vip { get { return _q_vip == null ? GetString(idx_q_vip) : _q_vip; } set { _q_vip = value; } }
        public string q_signvip_icon { get { return _q_signvip_icon == null ? GetString(idx_q_signvip_icon) : _q_signvip_icon; } set { _q_signvip_icon = value; } }
        public string q_pay { get { return _q_pay == null ? GetString(idx_q_pay) : _q_pay; } set { _q_pay = value; } }
        public int q_date { get { return _q_date; } set { _q_date = value; } }

        /// <summary>
        /// Reads the id, then the six string indices, then the date; this sequence must match the
        /// row layout, and the method always returns true.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_reward_money = ReadStringIdx();
            idx_q_reward = ReadStringIdx();
            idx_q_reward_show = ReadStringIdx();
            idx_q_vip = ReadStringIdx();
            idx_q_signvip_icon = ReadStringIdx();
            idx_q_pay = ReadStringIdx();
            _q_date = readInt();
            return true;
        }
    }
}
