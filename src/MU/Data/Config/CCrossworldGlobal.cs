/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/terrorGame_跨服分布式参数.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 跨服分布式参数
    /// </summary>
    public class CCrossworldGlobal : CfgBean
    {
        /// <summary>
        /// Creates an empty row: q_id and q_int_value are 0 and the string index is -1.
        /// </summary>
        public CCrossworldGlobal() {}
        public static string TableName = "q_crossworld_global";

        // property fields
        private int _q_id;
        /// <summary>
        /// ID
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// The numeric value of the row, read as the second column.
        /// </summary>
        private int _q_int_value;
        /// <summary>
        /// 值
        /// </summary>
        public int q_int_value
        {
            get { return _q_int_value; }
            set { _q_int_value = value; }
        }
        /// <summary>
        /// Read into an index so the record stays aligned. The text is fetched only when
        /// q_string_value is read.
        /// </summary>
        private int idx_q_string_value = -1;
        private string _q_string_value;
        /// <summary>
        /// 备注（不用读）
        /// </summary>
        public string q_string_value
        {
            // A null cache means a lookup by idx_q_string_value. Any assigned string replaces that
            // lookup.
            get { return _q_string_value == null ? GetString(idx_q_string_value) : _q_string_value; }
            set { _q_string_value = value; }
        }

        /// <summary>
        /// 索引读取数据
        /// </summary>
        protected override bool reading()
        {
            /**
              * ========================================================
              *  注意：以下针对可改动区域，仅为生成代码默认格式，可进行修改。
              * ========================================================
            */
            _q_id = readInt();
            // Must stay after q_id, because swapping the two reads would put the id into
            // q_int_value.
            _q_int_value = readInt();
            idx_q_string_value = ReadStringIdx();
            // Reads two ints and then one string index, and always returns true.
            return true;
        }

    }

}
