/*
 * Holds one row of the q_newtitle table: six int columns and three text columns. Loading happens
 * in the overridden reading(), which pulls the values in a fixed sequence and keeps only an index
 * for each text column. Each text property resolves its index through GetString when read, so a
 * string assigned directly takes precedence over the loaded one.
 */
namespace MU.Data.Config
{
    public class CNewtitle : CfgBean
    {
        private int _q_id;
        private int idx_q_title_name; 
        private string _q_title_name;
        private int _q_fightpower;
        private int idx_q_need_items; 
        private string _q_need_items;
        private int _q_quality;
        private int _q_shining;
        private int idx_q_fightshow; 
        private string _q_fightshow;
        private int _q_notice;
        private int _q_fighting_capacity;
        public static string TableName = "q_newtitle";
       
        public int q_id { get { return _q_id; } set { _q_id = value; } }
        /// <summary>
        /// Example: after reading, _q_title_name is null, so the getter returns
        /// GetString(idx_q_title_name). Assigning "Gold" makes it return "Gold", and assigning null
        /// falls back to the index again.
        /// </summary>
        public string q_title_name {get { return _q_title_name != null ? _q_title_name : GetString(idx_q_title_name); } set { _q_title_name = value; }}
        public int q_fightpower { get { return _q_fightpower; } set { _q_fightpower = value; } }
        public string q_need_items {get { return _q_need_items != null ? _q_need_items : GetString(idx_q_need_items); } set { _q_need_items = value; }}
        public int q_quality { get { return _q_quality; } set { _q_quality = value; } }
        public int q_shining { get { return _q_shining; } set { _q_shining = value; } }
        public string q_fightshow {get { return _q_fightshow != null ? _q_fightshow : GetString(idx_q_fightshow); } set { _q_fightshow = value; }}
        public int q_notice { get { return _q_notice; } set { _q_notice = value; } }
        public int q_fighting_capacity { get { return _q_fighting_capacity; } set { _q_fighting_capacity = value; } }
        /// <summary>
        /// These calls carry no column argument, so their order alone decides which stored value
        /// lands in which field. That order must stay matched to the table's column order.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt(); 
            idx_q_title_name = ReadStringIdx(); 
            _q_fightpower = readInt(); 
            idx_q_need_items = ReadStringIdx(); 
            _q_quality = readInt(); 
            _q_shining = readInt(); 
            idx_q_fightshow = ReadStringIdx(); 
            _q_notice = readInt(); 
            _q_fighting_capacity = readInt(); 
            return true;
        }
    }
}
