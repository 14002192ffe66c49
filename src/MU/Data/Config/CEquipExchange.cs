/*
 * Holds one row of the "q_equip_exchange" table. reading() fills the integer fields straight from
 * the input and stores only an index for each of the three string columns. The matching string
 * properties resolve that index through GetString when they are read, unless a non-null value has
 * been assigned to them. The object carries no other state, so its fields are only meaningful
 * after reading() has run.
 */
namespace MU.Data.Config
{
    public class CEquipExchange: CfgBean
    {
        public static string TableName = "q_equip_exchange";

        public CEquipExchange()
        {

        }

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
        /// Index into the shared string storage, set by ReadStringIdx in reading() and passed to
        /// GetString by the q_name getter.
        /// </summary>
        private int idx_q_name;

        private string _q_name;

        public string q_name
        {
            // An assigned non-null value wins over the stored index. Assigning null makes the
            // getter fall back to GetString(idx_q_name) again.
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        private int idx_q_item;

        private string _q_item;

        public string q_item
        {
            get { return _q_item == null ? GetString(idx_q_item) : _q_item; }
            set { _q_item = value; }
        }
        private int _q_level;

        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }
        private int idx_q_need_item;

        private string _q_need_item;

        public string q_need_item
        {
            get { return _q_need_item == null ? GetString(idx_q_need_item) : _q_need_item; }
            set { _q_need_item = value; }
        }
        private int _q_step_lv;

        public int q_step_lv
        {
            get { return _q_step_lv; }
            set { _q_step_lv = value; }
        }
        private int _q_index;

        public int q_index
        {
            get { return _q_index; }
            set { _q_index = value; }
        }
        private int _q_score;

        public int q_score
        {
            get { return _q_score; }
            set { _q_score = value; }
        }
        private int _q_kind;

        public int q_kind
        {
            get { return _q_kind; }
            set { _q_kind = value; }
        }
        private int _q_score_difference;

        public int q_score_difference
        {
            get { return _q_score_difference; }
            set { _q_score_difference = value; }
        }
        private int _q_exchange_limit;

        public int q_exchange_limit
        {
            get { return _q_exchange_limit; }
            set { _q_exchange_limit = value; }
        }

        /// <summary>
        /// The reads must follow the row's column order exactly: q_id, q_type, name, item, q_level,
        /// need_item, q_step_lv, q_index, q_score, q_kind, q_score_difference, q_exchange_limit.
        /// Adding, removing or reordering a read shifts every later column. It returns true without
        /// checking any value.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_type = readInt();
            // Only the string index is stored here, and the text is looked up later.
            idx_q_name = ReadStringIdx();
            idx_q_item = ReadStringIdx();
            _q_level = readInt();
            idx_q_need_item = ReadStringIdx();
            _q_step_lv = readInt();
            _q_index = readInt();
            _q_score = readInt();
            _q_kind = readInt();
            _q_score_difference = readInt();
            _q_exchange_limit = readInt();
            return true;
        }
    }
}
