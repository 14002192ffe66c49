/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/字集合.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 集字活动配置表结构类
    /// </summary>
    public class CCollectWord : CfgBean
    {
        /// <summary>
        /// Builds an empty row whose three string indexes stay at -1 until reading() runs.
        /// </summary>
        public CCollectWord() {}
        public static string TableName = "q_collect_word";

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
        /// Holds where the reward text lies, not the text itself. reading() overwrites it, and an
        /// assigned q_reward hides it.
        /// </summary>
        private int idx_q_reward = -1;
        private string _q_reward;
        /// <summary>
        /// 活动奖励
        /// </summary>
        public string q_reward
        {
            get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
            // Writes only the cached string. Assigning null brings back the indexed lookup for
            // later reads.
            set { _q_reward = value; }
        }
        private int idx_q_limited = -1;
        private string _q_limited;
        /// <summary>
        /// 活动限制
        /// </summary>
        public string q_limited
        {
            get { return _q_limited == null ? GetString(idx_q_limited) : _q_limited; }
            set { _q_limited = value; }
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
            get { return _q_exchange == null ? GetString(idx_q_exchange) : _q_exchange; }
            set { _q_exchange = value; }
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
            // The three string columns follow q_id in this order, and each getter depends on its
            // index landing in its own field.
            idx_q_reward = ReadStringIdx();
            idx_q_limited = ReadStringIdx();
            idx_q_exchange = ReadStringIdx();
            // Leaves _q_reward, _q_limited and _q_exchange as they were, so a value set before
            // reading still takes precedence over the table.
            return true;
        }

    }

}
