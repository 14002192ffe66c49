/*
 * Holds one q_fetish_strength row whose key, q_id, is a string rather than an int. The key and
 * q_getvalue are kept as indexes and resolved through GetString when read, while q_experience and
 * q_devoured are plain ints.
 */
using System;

namespace MU.Data.Config
{
    public class CFetishStrength : CfgBean
    {
        public CFetishStrength()
        {
        }

        public static string TableName = "q_fetish_strength";

        private int idx_q_id;
        private String _q_id;
        public String q_id
        {
            get { return _q_id == null ? GetString(idx_q_id) : _q_id; }
            set { _q_id = value; }
        }

        private int _q_experience;
        public int q_experience
        {
            get { return _q_experience; }
            set { _q_experience = value; }
        }

        private int idx_q_getvalue;
        private String _q_getvalue;
        public String q_getvalue
        {
            get { return _q_getvalue == null ? GetString(idx_q_getvalue) : _q_getvalue; }
            set { _q_getvalue = value; }
        }

        private int _q_devoured;
        public int q_devoured
        {
            get { return _q_devoured; }
            set { _q_devoured = value; }
        }

        protected override bool reading()
        {
            // The row starts with a string index rather than an int, so the first call is
            // ReadStringIdx; reading an int here instead would shift every later read by one
            // value.
            idx_q_id = ReadStringIdx();
            _q_experience = readInt();
            idx_q_getvalue = ReadStringIdx();
            _q_devoured = readInt();
            return true;
        }
    }
}
