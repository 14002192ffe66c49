/*
 * Time : 2017-07-07 09:26:29
 * Path : /config/server/解封人物形象.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 角色设定配置表结构类
    /// </summary>
    public class CCharacterDetail : CfgBean
    {
        /// <summary>
        /// Creates an empty record. Its ints start at 0 and each string index starts at -1, and
        /// they keep those values until reading() is called.
        /// </summary>
        public CCharacterDetail() {}
        /// <summary>
        /// The table name is static, so one name is shared by every CCharacterDetail rather than
        /// stored per row.
        /// </summary>
        public static string TableName = "q_character_detail";

        // property fields
        private int _q_id;
        /// <summary>
        /// 编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        private int _q_page;
        /// <summary>
        /// 所属页数，1角色形象；2科室介绍
        /// </summary>
        public int q_page
        {
            get { return _q_page; }
            set { _q_page = value; }
        }
        private int _q_index;
        /// <summary>
        /// 序号
        /// </summary>
        public int q_index
        {
            get { return _q_index; }
            set { _q_index = value; }
        }
        /// <summary>
        /// Holds the position of the name string, not its text. It stays -1 until reading() assigns
        /// it, and q_name passes whatever value it holds to GetString.
        /// </summary>
        private int idx_q_name = -1;
        private string _q_name;
        /// <summary>
        /// 名称
        /// </summary>
        public string q_name
        {
            // Only null falls through to the lookup. If reading() stored index 4 and nothing was
            // assigned, every call returns GetString(4). After q_name = "" the getter returns ""
            // and no longer consults index 4.
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        private int idx_q_desc = -1;
        private string _q_desc;
        /// <summary>
        /// 描述
        /// </summary>
        public string q_desc
        {
            get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
            set { _q_desc = value; }
        }
        private int idx_q_attribute_id = -1;
        private string _q_attribute_id;
        /// <summary>
        /// 属性图标
        /// </summary>
        public string q_attribute_id
        {
            get { return _q_attribute_id == null ? GetString(idx_q_attribute_id) : _q_attribute_id; }
            set { _q_attribute_id = value; }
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
            // readInt and ReadStringIdx take no position argument, so call order alone maps each
            // column to a field. Moving or dropping one call shifts every later value.
            _q_page = readInt();
            _q_index = readInt();
            idx_q_name = ReadStringIdx();
            idx_q_desc = ReadStringIdx();
            idx_q_attribute_id = ReadStringIdx();
            // Returns true on every path, and nothing here checks the values read.
            return true;
        }

    }

}
