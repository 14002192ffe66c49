/*
 * Holds one row of the q_rune table. reading() consumes fifteen values in column order from the
 * CfgBean reader: ten ints are read directly and five text columns are kept only as indices. The
 * string properties turn those indices into text through GetString on each get, unless a setter
 * has stored an override. Before reading() runs, every index is 0.
 */
namespace MU.Data.Config
{
    public class CRune : CfgBean
    {
        private int  _q_id;
        /// <summary>
        /// Index that GetString resolves to q_name's text; it stays 0 until reading() sets it.
        /// </summary>
        private int  idx_q_name;
        private string  _q_name = null;
        private int  _q_quality;
        private int  _q_rune_type;
        private int  _q_level;
        private int  _q_exp_max;
        private int  idx_q_attr_type;
        private string  _q_attr_type = null;
        private int  idx_q_attr_value;
        private string  _q_attr_value = null;
        private int  _q_swallow;
        private int  idx_q_resourse;
        private string  _q_resourse = null;
        private int  _q_max_level;
        private int  _q_order;
        private int  _q_unlock;
        private int  idx_q_get_type;
        private string  _q_get_type = null;
        private int  _q_get_crystals;

        public int q_id
        {
            get{ return _q_id; }
            set { _q_id = value; }
        }
        public string q_name
        {
            // The result is not cached: while _q_name is null, every get calls
            // GetString(idx_q_name) again. For example, set "x" and a get yields "x"; set null and
            // a get yields the looked-up text again.
            get{ return _q_name!=null?_q_name:GetString(idx_q_name); }
            set { _q_name = value; }
        }
        public int q_quality
        {
            get{ return _q_quality; }
            set { _q_quality = value; }
        }
        public int q_rune_type
        {
            get{ return _q_rune_type; }
            set { _q_rune_type = value; }
        }
        public int q_level
        {
            get{ return _q_level; }
            set { _q_level = value; }
        }
        public int q_exp_max
        {
            get{ return _q_exp_max; }
            set { _q_exp_max = value; }
        }
        public string q_attr_type
        {
            get{ return _q_attr_type!=null?_q_attr_type:GetString(idx_q_attr_type); }
            set { _q_attr_type = value; }
        }
        public string q_attr_value
        {
            get{ return _q_attr_value!=null?_q_attr_value:GetString(idx_q_attr_value); }
            set { _q_attr_value = value; }
        }
        public int q_swallow
        {
            get{ return _q_swallow; }
            set { _q_swallow = value; }
        }
        public string q_resourse
        {
            get{ return _q_resourse!=null?_q_resourse:GetString(idx_q_resourse); }
            set { _q_resourse = value; }
        }
        public int q_max_level
        {
            get{ return _q_max_level; }
            set { _q_max_level = value; }
        }
        public int q_order
        {
            get{ return _q_order; }
            set { _q_order = value; }
        }
        public int q_unlock
        {
            get{ return _q_unlock; }
            set { _q_unlock = value; }
        }
        public string q_get_type
        {
            get{ return _q_get_type!=null?_q_get_type:GetString(idx_q_get_type); }
            set { _q_get_type = value; }
        }
        public int q_get_crystals
        {
            get{ return _q_get_crystals; }
            set { _q_get_crystals = value; }
        }

        public static string TableName = "q_rune";
        
        /// <summary>
        /// Each call advances the reader, so the read kinds and their order must mirror the q_rune
        /// column layout exactly. Reading a string column with readInt, or the reverse, would
        /// misalign every field after it.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_name = ReadStringIdx();
            _q_quality = readInt();
            _q_rune_type = readInt();
            _q_level = readInt();
            _q_exp_max = readInt();
            idx_q_attr_type = ReadStringIdx();
            idx_q_attr_value = ReadStringIdx();
            _q_swallow = readInt();
            idx_q_resourse = ReadStringIdx();
            _q_max_level = readInt();
            _q_order = readInt();
            _q_unlock = readInt();
            idx_q_get_type = ReadStringIdx();
            _q_get_crystals = readInt();
            // Returns true on every path.
            return true;
            
        }
    }
}
