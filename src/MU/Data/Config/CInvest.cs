/*
 * Holds one row of the q_invest table, which reading() fills as five integers and two string
 * indices. Integer values come back as stored, while q_describe and q_tips turn their indices into
 * text through GetString on each access unless a setter has assigned a string.
 */
namespace MU.Data.Config
{
    public class CInvest : CfgBean
    {
        private int _q_id;

        private int _q_type;

		/// <summary>
        /// 消耗钻石
        /// </summary>
        private int _q_diamond;
        private int idx_q_describe;
        private string _q_describe;

		/// <summary>
        /// 投资计划书等级
        /// </summary>
        private int _q_level;

		/// <summary>
        /// 奖励万分比
        /// </summary>
        private int _q_reward_rate;
        private int idx_q_tips;
        private string _q_tips;

        public static string TableName = "q_invest";
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }

		/// <summary>
        /// 消耗钻石
        /// </summary>
        public int q_diamond
        {
            get { return _q_diamond; }
            set { _q_diamond = value; }
        }

        /// <summary>
        /// 说明文本
        /// </summary>
        public string q_describe
        {
            // Assigning null restores the lookup through the index read earlier.
            get { return _q_describe == null ? GetString(idx_q_describe) : _q_describe; }
            set { _q_describe = value; }
        }

		/// <summary>
        /// 投资计划书等级
        /// </summary>
        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }

		/// <summary>
        /// 奖励万分比
        /// </summary>
        public int q_reward_rate
        {
            // On the ten-thousandths scale, a stored 1500 means a 15% reward.
            get { return _q_reward_rate; }
            set { _q_reward_rate = value; }
        }

        /// <summary>
        /// 提示文本
        /// </summary>
        public string q_tips
        {
            get { return _q_tips == null ? GetString(idx_q_tips) : _q_tips; }
            set { _q_tips = value; }
        }

        protected override bool reading()
        {
            // The reads must keep this order to match the row's column layout, because inserting
            // or reordering one shifts every later field.
            _q_id = readInt();
            _q_type = readInt();
            _q_diamond = readInt();
            idx_q_describe = ReadStringIdx();
            _q_level = readInt();
            _q_reward_rate = readInt();
            idx_q_tips = ReadStringIdx();
            return true;
        }

    }
}
