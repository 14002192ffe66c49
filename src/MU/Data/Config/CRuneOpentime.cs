/*
 * Holds one q_rune_opentime row: two ints, q_id and q_dungeonid, then one string index for
 * q_open_type, read in that order by reading(). q_open_type returns a set override, or otherwise
 * the text GetString finds for its index.
 */
namespace MU.Data.Config
{
    public class CRuneOpentime : CfgBean
    {
        private int  _q_id;
        private int  _q_dungeonid;
        private int  idx_q_open_type;
        private string  _q_open_type = null;

        public int q_id
        {
            get{ return _q_id; }
            set { _q_id = value; }
        }
        public int q_dungeonid
        {
            get{ return _q_dungeonid; }
            set { _q_dungeonid = value; }
        }
        public string q_open_type
        {
            get{ return _q_open_type!=null?_q_open_type:GetString(idx_q_open_type); }
            set { _q_open_type = value; }
        }

        public static string TableName = "q_rune_opentime";
        
        protected override bool reading()
        {
            _q_id = readInt();
            _q_dungeonid = readInt();
            idx_q_open_type = ReadStringIdx();
            return true;
            
        }
    }
}
