/*
 * Holds one row of q_shield_skill. reading() takes thirteen columns in a fixed order: q_id,
 * q_name, q_desc, q_skill_effect, q_icon_id and q_item arrive as string indices, and the other
 * seven are ints. Each string property returns a value stored through its setter, and otherwise
 * asks GetString for the text at its index every time it is read, so nothing is cached.
 */
namespace MU.Data.Config
{
    public class CShieldSkill : CfgBean
    {
        private int  idx_q_id;
        private string  _q_id = null;
        private int  _q_skill_id;
        private int  idx_q_name;
        private string  _q_name = null;
        private int  _q_shield_level;
        private int  _q_skill_level;
        private int  _q_max_level;
        private int  _q_type;
        private int  _q_induce_type;
        private int  idx_q_desc;
        private string  _q_desc = null;
        private int  idx_q_skill_effect;
        private string  _q_skill_effect = null;
        private int  _q_cd;
        private int  idx_q_icon_id;
        private string  _q_icon_id = null;
        private int  idx_q_item;
        private string  _q_item = null;

        /// <summary>
        /// This row has two identifiers, the string q_id and the int q_skill_id read right after
        /// it. They are separate columns, and neither is derived from the other.
        /// </summary>
        public string q_id
        {
            get{ return _q_id!=null?_q_id:GetString(idx_q_id); }
            set { _q_id = value; }
        }
        public int q_skill_id
        {
            get{ return _q_skill_id; }
            set { _q_skill_id = value; }
        }
        public string q_name
        {
            get{ return _q_name!=null?_q_name:GetString(idx_q_name); }
            set { _q_name = value; }
        }
        public int q_shield_level
        {
            get{ return _q_shield_level; }
            set { _q_shield_level = value; }
        }
        public int q_skill_level
        {
            get{ return _q_skill_level; }
            set { _q_skill_level = value; }
        }
        public int q_max_level
        {
            get{ return _q_max_level; }
            set { _q_max_level = value; }
        }
        public int q_type
        {
            get{ return _q_type; }
            set { _q_type = value; }
        }
        public int q_induce_type
        {
            get{ return _q_induce_type; }
            set { _q_induce_type = value; }
        }
        public string q_desc
        {
            get{ return _q_desc!=null?_q_desc:GetString(idx_q_desc); }
            set { _q_desc = value; }
        }
        public string q_skill_effect
        {
            // Like the other text properties, a non-null override wins; assigning null makes the
            // next get fall back to GetString(idx_q_skill_effect).
            get{ return _q_skill_effect!=null?_q_skill_effect:GetString(idx_q_skill_effect); }
            set { _q_skill_effect = value; }
        }
        public int q_cd
        {
            get{ return _q_cd; }
            set { _q_cd = value; }
        }
        public string q_icon_id
        {
            get{ return _q_icon_id!=null?_q_icon_id:GetString(idx_q_icon_id); }
            set { _q_icon_id = value; }
        }
        public string q_item
        {
            // Before reading() sets idx_q_item, the index is 0, so a get with no override passes 0
            // to GetString.
            get{ return _q_item!=null?_q_item:GetString(idx_q_item); }
            set { _q_item = value; }
        }

        public static string TableName = "q_shield_skill";
        
        protected override bool reading()
        {
            // The order here mirrors the q_shield_skill column layout. Strings and ints alternate,
            // so adding a column means adding a read at the matching spot, and every field after
            // it depends on that placement.
            idx_q_id = ReadStringIdx();
            _q_skill_id = readInt();
            idx_q_name = ReadStringIdx();
            _q_shield_level = readInt();
            _q_skill_level = readInt();
            _q_max_level = readInt();
            _q_type = readInt();
            _q_induce_type = readInt();
            idx_q_desc = ReadStringIdx();
            idx_q_skill_effect = ReadStringIdx();
            _q_cd = readInt();
            idx_q_icon_id = ReadStringIdx();
            idx_q_item = ReadStringIdx();
            // Returns true on every path.
            return true;
            
        }
    }
}
