/*
 * Models one q_fraction row of eight ints and three strings, keyed by q_dfraction_id rather than
 * q_id. reading walks the fields in a fixed mixed sequence, keeping ints directly and strings as
 * indexes. The three string getters resolve those indexes through GetString lazily, unless a
 * setter has assigned a non-null value.
 */
using System;

namespace MU.Data.Config
{
    public class CFraction : CfgBean
    {
        public CFraction()
        {
        }

        public static string TableName = "q_fraction";

        private int _q_dfraction_id;
        public int q_dfraction_id
        {
            get { return _q_dfraction_id; }
            set { _q_dfraction_id = value; }
        }

        private int _q_type;
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }

        /// <summary>
        /// q_limit is kept as raw text; no splitting or parsing happens here.
        /// </summary>
        private int idx_q_limit;
        private String _q_limit;
        public String q_limit
        {
            get { return _q_limit == null ? GetString(idx_q_limit) : _q_limit; }
            set { _q_limit = value; }
        }

        private int _q_dfraction_type;
        public int q_dfraction_type
        {
            get { return _q_dfraction_type; }
            set { _q_dfraction_type = value; }
        }

        private int _q_dfraction_item_id;
        public int q_dfraction_item_id
        {
            get { return _q_dfraction_item_id; }
            set { _q_dfraction_item_id = value; }
        }

        private int _q_dfraction_show_id;
        public int q_dfraction_show_id
        {
            get { return _q_dfraction_show_id; }
            set { _q_dfraction_show_id = value; }
        }

        private int idx_q_dfraction_item_name;
        private String _q_dfraction_item_name;
        public String q_dfraction_item_name
        {
            // Re-queries GetString on each access while no value is assigned; setting null
            // restores that behaviour.
            get { return _q_dfraction_item_name == null ? GetString(idx_q_dfraction_item_name) : _q_dfraction_item_name; }
            set { _q_dfraction_item_name = value; }
        }

        private int _q_dfraction_item_amount;
        public int q_dfraction_item_amount
        {
            get { return _q_dfraction_item_amount; }
            set { _q_dfraction_item_amount = value; }
        }

        private int idx_q_dfraction_item_addition;
        private String _q_dfraction_item_addition;
        public String q_dfraction_item_addition
        {
            get { return _q_dfraction_item_addition == null ? GetString(idx_q_dfraction_item_addition) : _q_dfraction_item_addition; }
            set { _q_dfraction_item_addition = value; }
        }

        /// <summary>
        /// q_index is an ordinary int column and is unrelated to the idx_ fields, which hold string
        /// lookup indexes.
        /// </summary>
        private int _q_index;
        public int q_index
        {
            get { return _q_index; }
            set { _q_index = value; }
        }

        private int _q_job;
        public int q_job
        {
            get { return _q_job; }
            set { _q_job = value; }
        }

        /// <summary>
        /// Eleven unkeyed reads: dfraction_id, type, limit index, dfraction_type, item_id, show_id,
        /// item_name index, item_amount, item_addition index, index, job. The string indexes sit at
        /// positions three, seven and nine, so moving any line shifts the values of every field
        /// after it. Always returns true.
        /// </summary>
        protected override bool reading()
        {
            _q_dfraction_id = readInt();
            _q_type = readInt();
            idx_q_limit = ReadStringIdx();
            _q_dfraction_type = readInt();
            _q_dfraction_item_id = readInt();
            _q_dfraction_show_id = readInt();
            idx_q_dfraction_item_name = ReadStringIdx();
            _q_dfraction_item_amount = readInt();
            idx_q_dfraction_item_addition = ReadStringIdx();
            _q_index = readInt();
            _q_job = readInt();
            return true;
        }
    }
}
