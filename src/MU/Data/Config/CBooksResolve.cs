/*
 * Config row for the q_books_resolve table: reading() fills three integer fields from the CfgBean
 * reader, and the properties then expose them for get and set with no checks.
 */
namespace MU.Data.Config
{
    public class CBooksResolve : CfgBean
    {
        public static  string  TableName = "q_books_resolve";
        private int _q_level;
        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }
        private int _q_exp;
        public int q_exp
        {
            get { return _q_exp; }
            set { _q_exp = value; }
        }
        private int _q_attr;
        public int q_attr
        {
            get { return _q_attr; }
            set { _q_attr = value; }
        }
        /// <summary>
        /// Column order is fixed, so swapping two reads shifts every later value.
        /// </summary>
        protected override  bool reading()
        {
            _q_level = readInt();
            _q_exp = readInt();
            _q_attr = readInt();
            return true;
        }
    }
}
