/*
 * Holds one row of q_shield_advanced. reading() consumes eleven values in order: the key q_id and
 * three other text columns as string indices, six ints, and q_star_exp through readLong. The text
 * properties resolve their index through GetString on each get unless a setter has filled the
 * backing field. Setting a property to null returns it to that lookup.
 */
namespace MU.Data.Config
{
    public class CShieldAdvanced : CfgBean
    {
        private int  idx_q_id;
        private string  _q_id = null;
        private int  _q_shield_lv;
        private int  _q_stairs;
        private int  _q_star;
        private long  _q_star_exp;
        private int  idx_q_item;
        private string  _q_item = null;
        private int  _q_stair_attribute;
        private int  idx_q_getValue;
        private string  _q_getValue = null;
        private int  _q_absorb_hurt;
        private int  idx_q_shield_id;
        private string  _q_shield_id = null;
        private int  _q_sdmodel_ui;

        /// <summary>
        /// Unlike q_shield's int q_id, this key is a string, so matching against it is a text
        /// comparison, not an integer one.
        /// </summary>
        public string q_id
        {
            get{ return _q_id!=null?_q_id:GetString(idx_q_id); }
            set { _q_id = value; }
        }
        public int q_shield_lv
        {
            get{ return _q_shield_lv; }
            set { _q_shield_lv = value; }
        }
        public int q_stairs
        {
            get{ return _q_stairs; }
            set { _q_stairs = value; }
        }
        public int q_star
        {
            get{ return _q_star; }
            set { _q_star = value; }
        }
        public long q_star_exp
        {
            get{ return _q_star_exp; }
            set { _q_star_exp = value; }
        }
        public string q_item
        {
            get{ return _q_item!=null?_q_item:GetString(idx_q_item); }
            set { _q_item = value; }
        }
        public int q_stair_attribute
        {
            get{ return _q_stair_attribute; }
            set { _q_stair_attribute = value; }
        }
        public string q_getValue
        {
            get{ return _q_getValue!=null?_q_getValue:GetString(idx_q_getValue); }
            set { _q_getValue = value; }
        }
        public int q_absorb_hurt
        {
            get{ return _q_absorb_hurt; }
            set { _q_absorb_hurt = value; }
        }
        public string q_shield_id
        {
            get{ return _q_shield_id!=null?_q_shield_id:GetString(idx_q_shield_id); }
            set { _q_shield_id = value; }
        }
        public int q_sdmodel_ui
        {
            get{ return _q_sdmodel_ui; }
            set { _q_sdmodel_ui = value; }
        }

        public static string TableName = "q_shield_advanced";
        
        protected override bool reading()
        {
            // The first column is a string index rather than an int, so this row starts with
            // ReadStringIdx; reading it with readInt would shift every later field.
            idx_q_id = ReadStringIdx();
            _q_shield_lv = readInt();
            _q_stairs = readInt();
            _q_star = readInt();
            // readLong matches the long backing field; q_star_exp is the only 64-bit column in
            // this row.
            _q_star_exp = readLong();
            idx_q_item = ReadStringIdx();
            _q_stair_attribute = readInt();
            idx_q_getValue = ReadStringIdx();
            _q_absorb_hurt = readInt();
            // q_shield_id is kept as text, not as an int, so relating it to q_shield's int q_id
            // requires parsing at the caller.
            idx_q_shield_id = ReadStringIdx();
            _q_sdmodel_ui = readInt();
            return true;
            
        }
    }
}
