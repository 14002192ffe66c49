/*
 * Time : 2017-07-07 09:26:29
 * Path : /config/server/掉落活动奖励.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 掉落活动配置表结构类
    /// </summary>
    public class CDropActivity : CfgBean
    {
        /// <summary>
        /// Creates an empty row: six ints at 0 and two string indexes at -1 until reading() runs.
        /// </summary>
        public CDropActivity() {}
        public static string TableName = "q_drop_activity";

        // property fields
        private int _q_id;
        /// <summary>
        /// 编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// Only the index of the reward text is kept here. q_reward fetches the text on each read
        /// while nothing is assigned.
        /// </summary>
        private int idx_q_reward = -1;
        private string _q_reward;
        /// <summary>
        /// 活动奖励
        /// </summary>
        public string q_reward
        {
            get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
            set { _q_reward = value; }
        }
        /// <summary>
        /// The reward kind is kept as a raw int, and this class does not branch on it.
        /// </summary>
        private int _q_type;
        /// <summary>
        /// 奖励类型
        /// 1.直接获得奖励；
        /// 2.只能领取一次奖励！1：领取一次后，不算活动；2三步之内，点击领取
        /// </summary>
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }
        /// <summary>
        /// Stored as read with no special case. A caller comparing a claimed count of 3 against -1
        /// with a plain less-than would see the limit as already passed, so -1 must be tested
        /// first.
        /// </summary>
        private int _q_limited_global;
        /// <summary>
        /// 活动限制数量(全区限制数量，为-1则无限制)
        /// </summary>
        public int q_limited_global
        {
            get { return _q_limited_global; }
            set { _q_limited_global = value; }
        }
        /// <summary>
        /// Follows the same -1 convention as q_limited_global, but per player, and is also stored
        /// without any check.
        /// </summary>
        private int _q_limited_personal;
        /// <summary>
        /// 活动限制数量(个人限制数量，为-1则无限制)
        /// </summary>
        public int q_limited_personal
        {
            get { return _q_limited_personal; }
            set { _q_limited_personal = value; }
        }
        private int idx_q_exchange = -1;
        private string _q_exchange;
        /// <summary>
        /// 活动兑换
        /// 1.兑换物品；
        /// 2.一次性兑换；
        /// 3.兑换时间（为空则不限时）
        /// </summary>
        public string q_exchange
        {
            // The exchange rules stay as one unparsed string, and an empty time part is not
            // interpreted here.
            get { return _q_exchange == null ? GetString(idx_q_exchange) : _q_exchange; }
            set { _q_exchange = value; }
        }
        /// <summary>
        /// The flag is kept as an int, so values other than 0 and 1 are stored unchanged.
        /// </summary>
        private int _q_effect;
        /// <summary>
        /// 作用状态0不做效果 1改变加成状态
        /// </summary>
        public int q_effect
        {
            get { return _q_effect; }
            set { _q_effect = value; }
        }
        private int _q_activity;
        /// <summary>
        /// 活动道具个数
        /// </summary>
        public int q_activity
        {
            get { return _q_activity; }
            set { _q_activity = value; }
        }

        /// <summary>
        /// 索引读取数据
        /// </summary>
        protected override bool reading()
        {
            /**
              * ========================================================
              *  注意：以下针对可改动区域，仅为生成代码默认格式，可进行修改。
              * ========================================================
            */
            _q_id = readInt();
            // Column order is id, reward index, three ints, exchange index, then two ints, and the
            // calls must follow it.
            idx_q_reward = ReadStringIdx();
            _q_type = readInt();
            // The global and personal limits are adjacent ints, and swapping these two reads would
            // exchange the whole-server cap with the per-player one.
            _q_limited_global = readInt();
            _q_limited_personal = readInt();
            idx_q_exchange = ReadStringIdx();
            _q_effect = readInt();
            _q_activity = readInt();
            // Returns true after eight reads. A value assigned to q_reward or q_exchange before
            // reading() still takes precedence afterwards.
            return true;
        }

    }

}
