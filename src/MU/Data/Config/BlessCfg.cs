/*
 * Two record types for bless data, each a CfgBean subclass that overrides reading and fills its
 * fields with sequential readInt calls, so the order of those calls decides which value lands in
 * which field. CBlessLevel keeps a string index at load rather than the text, and resolves it only
 * when the text is asked for.
 */
namespace MU.Data.Config
{
    public class CBlessExp : CfgBean
    {
        public static string TableName = "q_bless_exp";

        private int _q_id;

        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value;}
        }

        private int _q_exp;

        public int q_exp
        {
            get { return _q_exp; }
            set { _q_exp = value;}
        }

        protected override bool reading()
        {
            _q_id = readInt();
            _q_exp = readInt();

            return true;
        }
    }

    public class CBlessLevel : CfgBean
    {
        public static string TableName = "q_bless_level";

        private int _q_id;

        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value;}
        }

        private int _q_exp;

        public int q_exp
        {
            get { return _q_exp; }
            set { _q_exp = value;}
        }

        private int idx_q_attribute;
        private string _q_attribute;

        public string q_attribute
        {
            // Until a value is assigned, the getter fetches the text from GetString using the
            // index saved at load. Assigning null makes it fall back to that lookup again.
            get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; }
            set { _q_attribute = value;}
        }

        private int _q_nextlevel_id;

        public int q_nextlevel_id
        {
            get { return _q_nextlevel_id; }
            set { _q_nextlevel_id = value;}
        }

        protected override bool reading()
        {
            _q_id = readInt();
            _q_exp = readInt();
            // Only the index is stored here. It is read between q_exp and q_nextlevel_id, so it
            // must stay in that position.
            idx_q_attribute = ReadStringIdx();
            _q_nextlevel_id = readInt();

            return true;
        }
    }
}
