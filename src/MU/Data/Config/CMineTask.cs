/*
 * Holds one row of the table named by TableName as a CfgBean, mixing eight integer columns with
 * nine text columns. reading() pulls the values in a fixed, interleaved order, storing integers
 * directly and storing text columns only as indexes from ReadStringIdx. Each text property returns
 * its assigned value if that value is non-null; otherwise it asks GetString for the stored index
 * on every read, and the result is never cached.
 */
namespace MU.Data.Config
{
    public class CMineTask: CfgBean
    {
        public static string TableName = "q_mine_task";
        private int _q_id;
		/// <summary>
		/// Each text column keeps its index and an optional override side by side. reading() never
		/// sets the override; only the property setter does.
		/// </summary>
		private int idx_q_name;
		private string _q_name;
        private int _q_order;
        private int _q_crossworld;
        private int _q_task_type;
        private int _q_function;
		private int idx_q_condition;
		private string _q_condition;
		private int idx_q_get_value;
		private string _q_get_value;
        private int _q_task_number;
        private int _q_task_frequency;
		private int idx_q_task_level;
		private string _q_task_level;
		private int idx_q_icon;
		private string _q_icon;
		private int idx_q_open_ui;
		private string _q_open_ui;
		private int idx_q_open_ui_welfarehall;
		private string _q_open_ui_welfarehall;
		private int idx_q_txt;
		private string _q_txt;
		private int idx_q_tips;
		private string _q_tips;
        private int _q_puppetCanFinish;

        public int q_id
        {
           get { return _q_id; }
           set { _q_id = value; }
        }
        public string q_name
        {
           // Resolves through GetString on each read while _q_name is null. For example, setting
           // q_name to a string pins that string, and setting it back to null restores the lookup
           // through idx_q_name.
           get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
           set { _q_name = value; }
        }
        public int q_order
        {
           get { return _q_order; }
           set { _q_order = value; }
        }
        public int q_crossworld
        {
           get { return _q_crossworld; }
           set { _q_crossworld = value; }
        }
        public int q_task_type
        {
           get { return _q_task_type; }
           set { _q_task_type = value; }
        }
        public int q_function
        {
           get { return _q_function; }
           set { _q_function = value; }
        }
        public string q_condition
        {
           get { return _q_condition == null ? GetString(idx_q_condition) : _q_condition; }
           set { _q_condition = value; }
        }
        public string q_get_value
        {
           get { return _q_get_value == null ? GetString(idx_q_get_value) : _q_get_value; }
           set { _q_get_value = value; }
        }
        public int q_task_number
        {
           get { return _q_task_number; }
           set { _q_task_number = value; }
        }
        public int q_task_frequency
        {
           get { return _q_task_frequency; }
           set { _q_task_frequency = value; }
        }
        public string q_task_level
        {
           get { return _q_task_level == null ? GetString(idx_q_task_level) : _q_task_level; }
           set { _q_task_level = value; }
        }
        public string q_icon
        {
           get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
           set { _q_icon = value; }
        }
        public string q_open_ui
        {
           get { return _q_open_ui == null ? GetString(idx_q_open_ui) : _q_open_ui; }
           set { _q_open_ui = value; }
        }
        public string q_open_ui_welfarehall
        {
           // Uses its own index, idx_q_open_ui_welfarehall, separate from idx_q_open_ui, so the
           // two text columns resolve independently.
           get { return _q_open_ui_welfarehall == null ? GetString(idx_q_open_ui_welfarehall) : _q_open_ui_welfarehall; }
           set { _q_open_ui_welfarehall = value; }
        }
        public string q_txt
        {
           get { return _q_txt == null ? GetString(idx_q_txt) : _q_txt; }
           set { _q_txt = value; }
        }
        public string q_tips
        {
           get { return _q_tips == null ? GetString(idx_q_tips) : _q_tips; }
           set { _q_tips = value; }
        }
        public int q_puppetCanFinish
        {
           get { return _q_puppetCanFinish; }
           set { _q_puppetCanFinish = value; }
        }
        /// <summary>
        /// Reads 17 values in column order, switching between readInt and ReadStringIdx as the
        /// layout requires. Returns true without validating any of them.
        /// </summary>
        protected override bool reading()
		{
			_q_id= readInt();
			// The index for q_name sits between q_id and q_order, so the second value of each
			// record is taken as a string index rather than an integer.
			idx_q_name = ReadStringIdx();
			_q_order= readInt();
			_q_crossworld= readInt();
			_q_task_type= readInt();
			_q_function= readInt();
			idx_q_condition = ReadStringIdx();
			idx_q_get_value = ReadStringIdx();
			_q_task_number= readInt();
			_q_task_frequency= readInt();
			idx_q_task_level = ReadStringIdx();
			idx_q_icon = ReadStringIdx();
			idx_q_open_ui = ReadStringIdx();
			idx_q_open_ui_welfarehall = ReadStringIdx();
			idx_q_txt = ReadStringIdx();
			idx_q_tips = ReadStringIdx();
			// Final integer of the record. It is read only after all nine string indexes that come
			// before it.
			_q_puppetCanFinish= readInt();
	        return true;
		}
    }
}
