/*
 * Holds one row of q_seven_reward. reading() takes q_id, then four string indices (q_rewardname,
 * q_items_show, q_reward, q_floor), the int q_effcet, and two more string indices (q_icon,
 * q_desc), in that column order. Six of the eight columns are text, and each is resolved through
 * GetString on every get unless its setter has stored a value.
 */
namespace MU.Data.Config
{
    public class CSevenReward : CfgBean
    {
        private int  _q_id;
        private int  idx_q_rewardname;
        private string  _q_rewardname = null;
        private int  idx_q_items_show;
        private string  _q_items_show = null;
        private int  idx_q_reward;
        private string  _q_reward = null;
        private int  idx_q_floor;
        private string  _q_floor = null;
        private int  _q_effcet;
        private int  idx_q_icon;
        private string  _q_icon = null;
        private int  idx_q_desc;
        private string  _q_desc = null;

        public int q_id
        {
            get{ return _q_id; }
            set { _q_id = value; }
        }
        public string q_rewardname
        {
            get{ return _q_rewardname!=null?_q_rewardname:GetString(idx_q_rewardname); }
            set { _q_rewardname = value; }
        }
        public string q_items_show
        {
            get{ return _q_items_show!=null?_q_items_show:GetString(idx_q_items_show); }
            set { _q_items_show = value; }
        }
        public string q_reward
        {
            get{ return _q_reward!=null?_q_reward:GetString(idx_q_reward); }
            set { _q_reward = value; }
        }
        /// <summary>
        /// q_floor is a string column despite its name, so it is read as an index and resolved like
        /// the other text fields rather than read with readInt.
        /// </summary>
        public string q_floor
        {
            get{ return _q_floor!=null?_q_floor:GetString(idx_q_floor); }
            set { _q_floor = value; }
        }
        public int q_effcet
        {
            get{ return _q_effcet; }
            set { _q_effcet = value; }
        }
        public string q_icon
        {
            get{ return _q_icon!=null?_q_icon:GetString(idx_q_icon); }
            set { _q_icon = value; }
        }
        public string q_desc
        {
            get{ return _q_desc!=null?_q_desc:GetString(idx_q_desc); }
            set { _q_desc = value; }
        }

        public static string TableName = "q_seven_reward";
        
        protected override bool reading()
        {
            // Every column after q_id is a string index except q_effcet, so the sequence of
            // ReadStringIdx and readInt calls below encodes the row layout.
            _q_id = readInt();
            idx_q_rewardname = ReadStringIdx();
            idx_q_items_show = ReadStringIdx();
            idx_q_reward = ReadStringIdx();
            idx_q_floor = ReadStringIdx();
            // This is the only int after q_id, and it sits between the string columns; moving this
            // line would shift q_icon and q_desc onto the wrong values.
            _q_effcet = readInt();
            idx_q_icon = ReadStringIdx();
            idx_q_desc = ReadStringIdx();
            return true;
            
        }
    }
}
