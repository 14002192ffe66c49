/*
 * Holds one row of the soul attribute table as typed values. reading() takes thirteen values in a
 * fixed sequence from the CfgBean readers. Integer columns are stored directly; the three text
 * columns are stored only as an index. Each text property is resolved when it is read: a non-null
 * string assigned through its setter wins, and otherwise GetString is asked for the stored index
 * on every access. Any value can be overwritten after reading, and assigning null to a text
 * property brings back the indexed lookup.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSoulAttribute : CfgBean
    {
        /// <summary>
        /// Static, so one value is shared by every instance. It holds the table name paired with
        /// this row type.
        /// </summary>
        public static string TableName = "q_soul_attribute";

        private int    _q_id;
        private int    _q_type;
        /// <summary>
        /// Index handed to GetString whenever _q_name is null. reading() sets this index but never
        /// sets the string itself.
        /// </summary>
        private int    idx_q_name;
        /// <summary>
        /// Stays null after reading(); only the q_name setter fills it, and once it is non-null it
        /// takes priority over the indexed text.
        /// </summary>
        private string _q_name;
        private int    _q_level;
        private int    _q_nextlevel_id;
        private int    _q_exp;
        private int    _q_quality;
        /// <summary>
        /// Index for the attribute text, used only while _q_attribute is null.
        /// </summary>
        private int    idx_q_attribute;
        private string _q_attribute;
        private int    _q_swallow;
        private int    _q_item_id;
        private int    _q_compose_id;
        /// <summary>
        /// Index for the decompose text, used only while _q_decompose is null.
        /// </summary>
        private int    idx_q_decompose;
        private string _q_decompose;
        private int    _q_skip;

        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        public int    q_type                       { get { return _q_type; } set { _q_type = value; } }
        /// <summary>名称\r\n字符:loc name|loc self|locattack|loc shield</summary>
        public string q_name                       { get { return _q_name == null ? GetString(idx_q_name) : _q_name; } set { _q_name = value; } }
        public int    q_level                      { get { return _q_level; } set { _q_level = value; } }
        public int    q_nextlevel_id               { get { return _q_nextlevel_id; } set { _q_nextlevel_id = value; } }
        public int    q_exp                        { get { return _q_exp; } set { _q_exp = value; } }
        public int    q_quality                    { get { return _q_quality; } set { _q_quality = value; } }
        /// <summary>特殊属性\r\n分割:3</summary>
        public string q_attribute                  { get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; } set { _q_attribute = value; } }
        /// <summary>吞噬获得的经验\r\n实数</summary>
        public int    q_swallow                    { get { return _q_swallow; } set { _q_swallow = value; } }
        /// <summary>生成物品\r\n整数</summary>
        public int    q_item_id                    { get { return _q_item_id; } set { _q_item_id = value; } }
        /// <summary>合成(最后一级英魄不可合成)\r\n整数:2</summary>
        public int    q_compose_id                 { get { return _q_compose_id; } set { _q_compose_id = value; } }
        /// <summary>拆解</summary>
        public string q_decompose                  { get { return _q_decompose == null ? GetString(idx_q_decompose) : _q_decompose; } set { _q_decompose = value; } }
        /// <summary>每日每人可增加的经验次数\r\n整数:5</summary>
        public int    q_skip                       { get { return _q_skip; } set { _q_skip = value; } }

        /// <summary>
        /// Fills the row in the order the columns are stored. Each reader takes no position
        /// argument, so this sequence alone decides which value lands in which field. For example,
        /// if the first three reads give 5, 2 and 17, then q_id is 5, q_type is 2 and idx_q_name is
        /// 17. It returns true without checking anything it read.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            _q_type                       = readInt();
            // Only the index is kept here; the text is looked up later, when q_name is read and no
            // override string has been set.
            idx_q_name                    = ReadStringIdx();
            _q_level                      = readInt();
            _q_nextlevel_id               = readInt();
            _q_exp                        = readInt();
            _q_quality                    = readInt();
            // The attribute text column sits between quality and swallow in the stored order.
            idx_q_attribute               = ReadStringIdx();
            _q_swallow                    = readInt();
            _q_item_id                    = readInt();
            _q_compose_id                 = readInt();
            // This is the last text column; one integer, q_skip, follows it.
            idx_q_decompose               = ReadStringIdx();
            _q_skip                       = readInt();
            return true;
        }
    }
}
