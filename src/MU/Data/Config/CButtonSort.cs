/*
 * Config row for q_button_sort with one string column and three integer columns; reading() stores
 * only a string index, and the q_id getter looks the text up on each read until a setter supplies
 * an override.
 */
namespace MU.Data.Config
{
    public class CButtonSort : CfgBean
    {
        public static  string  TableName = "q_button_sort";
        private int idx_q_id;
        private string _q_id;
        public string q_id
        {
            // A non-null assigned value wins, and assigning null falls back to the indexed string
            // again.
            get { return _q_id == null ? GetString(idx_q_id) : _q_id; }
            set { _q_id = value; }
        }
        private int _q_row;
        public int q_row
        {
            get { return _q_row; }
            set { _q_row = value; }
        }
        private int _q_order;
        public int q_order
        {
            get { return _q_order; }
            set { _q_order = value; }
        }
        private int _q_view;
        public int q_view
        {
            get { return _q_view; }
            set { _q_view = value; }
        }
        protected override  bool reading()
        {
            idx_q_id = ReadStringIdx();
            _q_row = readInt();
            _q_order = readInt();
            _q_view = readInt();
            return true;
        }
    }
}
