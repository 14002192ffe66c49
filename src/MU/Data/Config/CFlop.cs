/*
 * Represents one q_flop row: an int id followed by four strings (q_cost, q_rate, q_item,
 * q_reward). Each string is stored as an index at load time and turned into text by GetString only
 * when its getter runs without an override.
 */
using System;

namespace MU.Data.Config
{
    public class CFlop : CfgBean
    {
        public CFlop()
        {
        }

        public static string TableName = "q_flop";

        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        private int idx_q_cost;
        private String _q_cost;
        public String q_cost
        {
            get { return _q_cost == null ? GetString(idx_q_cost) : _q_cost; }
            set { _q_cost = value; }
        }

        private int idx_q_rate;
        private String _q_rate;
        public String q_rate
        {
            // q_rate comes back as text, not a number; no parsing happens here.
            get { return _q_rate == null ? GetString(idx_q_rate) : _q_rate; }
            set { _q_rate = value; }
        }

        private int idx_q_item;
        private String _q_item;
        public String q_item
        {
            get { return _q_item == null ? GetString(idx_q_item) : _q_item; }
            set { _q_item = value; }
        }

        private int idx_q_reward;
        private String _q_reward;
        public String q_reward
        {
            get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
            set { _q_reward = value; }
        }

        /// <summary>
        /// One readInt for q_id, then four ReadStringIdx calls in the same order as the properties;
        /// always returns true.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_cost = ReadStringIdx();
            idx_q_rate = ReadStringIdx();
            idx_q_item = ReadStringIdx();
            idx_q_reward = ReadStringIdx();
            return true;
        }
    }
}
