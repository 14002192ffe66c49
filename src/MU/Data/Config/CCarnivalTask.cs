/*
 * Holds one row of the q_carnival_task table, with six integer and seven text columns. reading()
 * walks the thirteen columns in a fixed order, storing integers as values and each text column
 * only as a string index. Each text getter resolves its index through GetString on every call
 * unless a setter has stored a non-null override, so text is looked up only when asked for.
 * Integer properties are plain storage with no validation.
 */
namespace MU.Data.Config
{
    public class CCarnivalTask : CfgBean
    {
        public static  string  TableName = "q_carnival_task";
        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        private int _q_type;
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }
        /// <summary>
        /// Filled only by reading(), so q_worldlevel returns table text only after a row has been
        /// read.
        /// </summary>
        private int idx_q_worldlevel;
        private string _q_worldlevel;
        public string q_worldlevel
        {
            // A null backing field means no value was set, so the index lookup runs; the same
            // pattern repeats for every text column below.
            get { return _q_worldlevel == null ? GetString(idx_q_worldlevel) : _q_worldlevel; }
            set { _q_worldlevel = value; }
        }
        private int _q_level;
        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }
        private int idx_q_condition;
        private string _q_condition;
        public string q_condition
        {
            get { return _q_condition == null ? GetString(idx_q_condition) : _q_condition; }
            set { _q_condition = value; }
        }
        private int _q_order;
        public int q_order
        {
            get { return _q_order; }
            set { _q_order = value; }
        }
        private int _q_number;
        public int q_number
        {
            get { return _q_number; }
            set { _q_number = value; }
        }
        private int idx_q_frequency;
        private string _q_frequency;
        public string q_frequency
        {
            get { return _q_frequency == null ? GetString(idx_q_frequency) : _q_frequency; }
            set { _q_frequency = value; }
        }
        private int idx_q_icon;
        private string _q_icon;
        public string q_icon
        {
            get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
            set { _q_icon = value; }
        }
        private int idx_q_open_ui;
        private string _q_open_ui;
        public string q_open_ui
        {
            get { return _q_open_ui == null ? GetString(idx_q_open_ui) : _q_open_ui; }
            set { _q_open_ui = value; }
        }
        private int idx_q_open_ui_welfarehall;
        private string _q_open_ui_welfarehall;
        public string q_open_ui_welfarehall
        {
            get { return _q_open_ui_welfarehall == null ? GetString(idx_q_open_ui_welfarehall) : _q_open_ui_welfarehall; }
            set { _q_open_ui_welfarehall = value; }
        }
        private int _q_function;
        public int q_function
        {
            get { return _q_function; }
            set { _q_function = value; }
        }
        private int idx_q_txt;
        private string _q_txt;
        public string q_txt
        {
            get { return _q_txt == null ? GetString(idx_q_txt) : _q_txt; }
            set { _q_txt = value; }
        }
        /// <summary>
        /// Each call advances the shared reader, so the sequence of readInt and ReadStringIdx calls
        /// must mirror the column layout exactly; inserting or dropping one misaligns all columns
        /// after it.
        /// </summary>
        protected override  bool reading()
        {
            _q_id = readInt();
            _q_type = readInt();
            idx_q_worldlevel = ReadStringIdx();
            _q_level = readInt();
            idx_q_condition = ReadStringIdx();
            _q_order = readInt();
            _q_number = readInt();
            idx_q_frequency = ReadStringIdx();
            idx_q_icon = ReadStringIdx();
            idx_q_open_ui = ReadStringIdx();
            // These two string indices are adjacent and of the same type, so reordering them would
            // silently swap the two UI values.
            idx_q_open_ui_welfarehall = ReadStringIdx();
            _q_function = readInt();
            idx_q_txt = ReadStringIdx();
            // Always returns true; no column is validated here.
            return true;
        }
    }
}
