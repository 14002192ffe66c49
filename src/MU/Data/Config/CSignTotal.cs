/*
 * Holds one row of the q_sign_total config table. reading() fills three integer columns and four
 * string indices from the record stream. Each string property then resolves its index through
 * GetString when read, unless a setter has stored an explicit value.
 */
using System;

namespace MU.Data.Config
{
    public class CSignTotal : CfgBean
    {
        /// <summary>
        /// Static, so the name is shared by every row instance.
        /// </summary>
        public static string TableName = "q_sign_total";
        private Int32 _q_id;
        public Int32 q_id{ get{return _q_id; } set{_q_id = value;}}

        private Int32 _q_round;
        public Int32 q_round{ get{return _q_round; } set{_q_round = value;}}

        private Int32 _q_num;
        public Int32 q_num{ get{return _q_num; } set{_q_num = value;}}

        private int idx_q_desc;
        private string _q_desc;
        public string q_desc
        {
            // A null backing field means nothing was assigned, so the stored index is looked up
            // instead; assigning null later restores that lookup.
            get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
            set { _q_desc = value; }
        }


        private int idx_q_reward_money;
        private string _q_reward_money;
        public string q_reward_money
        {
            get { return _q_reward_money == null ? GetString(idx_q_reward_money) : _q_reward_money; }
            set { _q_reward_money = value; }
        }


        private int idx_q_reward;
        private string _q_reward;
        public string q_reward
        {
            get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
            set { _q_reward = value; }
        }




        private int idx_q_reward_show;
        private string _q_reward_show;
        public string q_reward_show
        {
            get { return _q_reward_show == null ? GetString(idx_q_reward_show) : _q_reward_show; }
            set { _q_reward_show = value; }
        }




        /// <summary>
        /// Each read consumes the next value, so this order (three ints, then four string indices)
        /// must match the record layout. It always reports success.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_round = readInt();
            _q_num = readInt();
            idx_q_desc = ReadStringIdx();
            idx_q_reward_money = ReadStringIdx();
            idx_q_reward = ReadStringIdx();
            idx_q_reward_show = ReadStringIdx();
            return true;
        }
    }
} // namespace MU.Data.Config
