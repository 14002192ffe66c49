/*
 * Holds one row of q_rune_exchange. reading() reads q_id, q_lv_limit, q_isitem, q_debris_limit and
 * q_serial as ints and keeps q_name and q_ehearta_limit as string indices, in that interleaved
 * column order. The string properties look their text up by index through GetString, unless a
 * setter has placed a value in the backing field.
 */
namespace MU.Data.Config
{
    public class CRuneExchange : CfgBean
    {
        private int  _q_id;
        private int  idx_q_name;
        private string  _q_name = null;
        private int  _q_lv_limit;
        private int  idx_q_ehearta_limit;
        private string  _q_ehearta_limit = null;
        private int  _q_isitem;
        private int  _q_debris_limit;
        private int  _q_serial;

        public int q_id
        {
            get{ return _q_id; }
            set { _q_id = value; }
        }
        public string q_name
        {
            get{ return _q_name!=null?_q_name:GetString(idx_q_name); }
            set { _q_name = value; }
        }
        public int q_lv_limit
        {
            get{ return _q_lv_limit; }
            set { _q_lv_limit = value; }
        }
        public string q_ehearta_limit
        {
            // q_ehearta_limit is exposed as text, not as an int, so any numeric use has to parse
            // it at the caller.
            get{ return _q_ehearta_limit!=null?_q_ehearta_limit:GetString(idx_q_ehearta_limit); }
            set { _q_ehearta_limit = value; }
        }
        public int q_isitem
        {
            get{ return _q_isitem; }
            set { _q_isitem = value; }
        }
        public int q_debris_limit
        {
            get{ return _q_debris_limit; }
            set { _q_debris_limit = value; }
        }
        public int q_serial
        {
            get{ return _q_serial; }
            set { _q_serial = value; }
        }

        public static string TableName = "q_rune_exchange";
        
        protected override bool reading()
        {
            // The two string indices sit between int columns, so each read kind must stay at its
            // exact position for the later ints to line up.
            _q_id = readInt();
            idx_q_name = ReadStringIdx();
            _q_lv_limit = readInt();
            idx_q_ehearta_limit = ReadStringIdx();
            _q_isitem = readInt();
            _q_debris_limit = readInt();
            _q_serial = readInt();
            return true;
            
        }
    }
}
