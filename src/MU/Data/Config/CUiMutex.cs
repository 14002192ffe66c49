/*
 * Maps one record pairing an int q_open_ui with a q_close_ui string, which is read as an index and
 * resolved through GetString unless a non-null override has been set.
 */
using MU.Data.Config;
namespace MU.Data.Config
{
    public class CUiMutex: CfgBean
    {
        public static string TableName = "q_ui_mutex";

        public int q_open_ui
        {
            get
            {
                return _q_open_ui;
            }
            set
            {
                _q_open_ui = value;
            }
        }

        public string q_close_ui
        {
            get
            {
                // The close list is returned as one string; nothing here splits it into separate
                // values.
                return _q_close_ui == null? GetString(idx_q_close_ui): _q_close_ui;
            }
            set
            {
                _q_close_ui = value;
            }
        }

        private int _q_open_ui;

        private int idx_q_close_ui;
        private string _q_close_ui;

        /// <summary>
        /// The int is read first and the string index second, and both reading() and the property
        /// getter depend on that order.
        /// </summary>
        protected override bool reading()
        {
            _q_open_ui = readInt();
            idx_q_close_ui = ReadStringIdx();
            return true;
        }
    }
}
