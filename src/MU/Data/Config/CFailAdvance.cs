/*
 * Represents one q_fail_advance row mixing five ints with four strings (q_icon, q_desc,
 * q_condition, q_open_ui). reading fills the ints and stores one index per string. Each string
 * getter resolves its index through GetString whenever no override has been assigned, so the text
 * is fetched only when asked for.
 */
using System;

namespace MU.Data.Config
{
    public class CFailAdvance : CfgBean
    {
        public CFailAdvance()
        {
        }

        public static string TableName = "q_fail_advance";

        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        private int _q_function;
        public int q_function
        {
            get { return _q_function; }
            set { _q_function = value; }
        }

        private int idx_q_icon;
        private String _q_icon;
        public String q_icon
        {
            // If q_icon has never been set, this returns GetString(idx_q_icon) on each call; an
            // assigned string replaces that result until the property is set back to null.
            get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
            set { _q_icon = value; }
        }

        private int idx_q_desc;
        private String _q_desc;
        public String q_desc
        {
            get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
            set { _q_desc = value; }
        }

        private int _q_level_min;
        public int q_level_min
        {
            get { return _q_level_min; }
            set { _q_level_min = value; }
        }

        private int _q_level_max;
        public int q_level_max
        {
            get { return _q_level_max; }
            set { _q_level_max = value; }
        }

        private int idx_q_condition;
        private String _q_condition;
        public String q_condition
        {
            // Follows the same rule as the other string getters here: a non-null assigned value
            // hides the indexed text, and the lookup is repeated on every access otherwise.
            get { return _q_condition == null ? GetString(idx_q_condition) : _q_condition; }
            set { _q_condition = value; }
        }

        private int idx_q_open_ui;
        private String _q_open_ui;
        public String q_open_ui
        {
            get { return _q_open_ui == null ? GetString(idx_q_open_ui) : _q_open_ui; }
            set { _q_open_ui = value; }
        }

        private int _q_is_revive;
        public int q_is_revive
        {
            get { return _q_is_revive; }
            set { _q_is_revive = value; }
        }

        /// <summary>
        /// Nine unkeyed sequential reads: id and function as ints, then the icon and desc indexes,
        /// the two level ints, the condition and open_ui indexes, and q_is_revive last. This order
        /// alone decides which value each field receives. Returns true in every case.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_function = readInt();
            idx_q_icon = ReadStringIdx();
            idx_q_desc = ReadStringIdx();
            _q_level_min = readInt();
            _q_level_max = readInt();
            idx_q_condition = ReadStringIdx();
            idx_q_open_ui = ReadStringIdx();
            _q_is_revive = readInt();
            return true;
        }
    }
}
