/*
 * Holds one q_shield row with no string columns: reading() takes q_id, q_exp, q_shield_rexp and
 * q_level_attribute straight from the CfgBean reader into plain fields.
 */
namespace MU.Data.Config
{
    public class CShield : CfgBean
    {
        private int  _q_id;
        private long  _q_exp;
        private int  _q_shield_rexp;
        private int  _q_level_attribute;

        public int q_id
        {
            get{ return _q_id; }
            set { _q_id = value; }
        }
        public long q_exp
        {
            get{ return _q_exp; }
            set { _q_exp = value; }
        }
        public int q_shield_rexp
        {
            get{ return _q_shield_rexp; }
            set { _q_shield_rexp = value; }
        }
        public int q_level_attribute
        {
            get{ return _q_level_attribute; }
            set { _q_level_attribute = value; }
        }

        public static string TableName = "q_shield";
        
        protected override bool reading()
        {
            _q_id = readInt();
            // q_exp is the one 64-bit column and is read with readLong; using readInt here would
            // leave the reader out of step for the next two fields.
            _q_exp = readLong();
            _q_shield_rexp = readInt();
            _q_level_attribute = readInt();
            return true;
            
        }
    }
}
