/*
 * Holds one row of the suit table: id, type, four text columns, a costume-display flag and a
 * score. reading() takes eight values, storing the four text columns as indexes. Each text
 * property returns a setter-assigned string if non-null and otherwise resolves its index through
 * GetString every time it is read.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSuit : CfgBean
    {
        public static string TableName = "q_suit";

        private int    _q_id;
        private int    _q_type;
        /// <summary>
        /// Index for q_name. The property falls back to it while _q_name is null.
        /// </summary>
        private int    idx_q_name;
        private string _q_name;
        /// <summary>
        /// Index for the name prefix, resolved only when _q_firstname is null.
        /// </summary>
        private int    idx_q_firstname;
        private string _q_firstname;
        /// <summary>
        /// Index for the name rendering text, resolved only when _q_lastname is null.
        /// </summary>
        private int    idx_q_lastname;
        private string _q_lastname;
        /// <summary>
        /// Index for the attribute bonus text.
        /// </summary>
        private int    idx_q_attribute;
        private string _q_attribute;
        private int    _q_clothe_show;
        private int    _q_score;

        /// <summary>套装ID</summary>
        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        /// <summary>套装类型\r\n1：撼星者\r\n2：魔域骑士\r\n3：冥暗王者</summary>
        public int    q_type                       { get { return _q_type; } set { _q_type = value; } }
        /// <summary>关联要素</summary>
        public string q_name                       { get { return _q_name == null ? GetString(idx_q_name) : _q_name; } set { _q_name = value; } }
        /// <summary>套装名前缀\r\n字符:loc name|loc self|locattack|loc shield</summary>
        public string q_firstname                  { get { return _q_firstname == null ? GetString(idx_q_firstname) : _q_firstname; } set { _q_firstname = value; } }
        /// <summary>套装名渲染\r\n1-5(红黄紫白绿)\r\n字符</summary>
        public string q_lastname                   { get { return _q_lastname == null ? GetString(idx_q_lastname) : _q_lastname; } set { _q_lastname = value; } }
        /// <summary>属性加成\r\n分割:3</summary>
        public string q_attribute                  { get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; } set { _q_attribute = value; } }
        /// <summary>显示时装\r\n0:不显示\r\n1:显示</summary>
        public int    q_clothe_show                { get { return _q_clothe_show; } set { _q_clothe_show = value; } }
        /// <summary>积分</summary>
        public int    q_score                      { get { return _q_score; } set { _q_score = value; } }

        /// <summary>
        /// Reads two integers, four text indexes in a row, then two integers. It returns true
        /// unconditionally.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            _q_type                       = readInt();
            idx_q_name                    = ReadStringIdx();
            idx_q_firstname               = ReadStringIdx();
            idx_q_lastname                = ReadStringIdx();
            idx_q_attribute               = ReadStringIdx();
            // Here the costume flag comes before the score; CSuitNew reads these two in the
            // opposite order.
            _q_clothe_show                = readInt();
            _q_score                      = readInt();
            return true;
        }
    }
}
