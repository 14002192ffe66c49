/*
 * Holds one row of the newer suit table: id, type, job and name text, a stage level, consume and
 * attribute text, score and costume flag. reading() takes nine values and keeps the four text
 * columns as indexes. Each text property prefers a non-null string assigned through its setter and
 * otherwise resolves its index through GetString on each read. The column order differs from
 * CSuit, so the two readers are not interchangeable.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSuitNew : CfgBean
    {
        public static string TableName = "q_suit_new";

        private int    _q_id;
        private int    _q_type;
        /// <summary>
        /// Index for the job text; q_job uses it while _q_job is null.
        /// </summary>
        private int    idx_q_job;
        private string _q_job;
        /// <summary>
        /// Index for the suit name text.
        /// </summary>
        private int    idx_q_name;
        private string _q_name;
        private int    _q_equip_steplv;
        /// <summary>
        /// Index for the consume text. It is still read, so the column has to stay in the stored
        /// layout.
        /// </summary>
        private int    idx_q_consume;
        private string _q_consume;
        /// <summary>
        /// Index for the attribute bonus text.
        /// </summary>
        private int    idx_q_attribute;
        private string _q_attribute;
        private int    _q_score;
        private int    _q_clothe_show;

        /// <summary>套装ID</summary>
        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        /// <summary>套装类型\r\n1-6(魔战法神冥巫)</summary>
        public int    q_type                       { get { return _q_type; } set { _q_type = value; } }
        /// <summary>关联要素</summary>
        public string q_job                        { get { return _q_job == null ? GetString(idx_q_job) : _q_job; } set { _q_job = value; } }
        /// <summary>套装名\r\n字符:loc name</summary>
        public string q_name                       { get { return _q_name == null ? GetString(idx_q_name) : _q_name; } set { _q_name = value; } }
        /// <summary>阶段</summary>
        public int    q_equip_steplv               { get { return _q_equip_steplv; } set { _q_equip_steplv = value; } }
        /// <summary>消耗种类和数量\r\n历练:灵魂晶石:声望\r\n作废</summary>
        public string q_consume                    { get { return _q_consume == null ? GetString(idx_q_consume) : _q_consume; } set { _q_consume = value; } }
        /// <summary>属性加成\r\n分割:3</summary>
        public string q_attribute                  { get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; } set { _q_attribute = value; } }
        /// <summary>积分</summary>
        public int    q_score                      { get { return _q_score; } set { _q_score = value; } }
        /// <summary>显示时装\r\n0:不显示\r\n1:显示</summary>
        public int    q_clothe_show                { get { return _q_clothe_show; } set { _q_clothe_show = value; } }

        /// <summary>
        /// Sequence: two integers, two text indexes, the stage integer, two text indexes, then
        /// score and costume flag.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            _q_type                       = readInt();
            idx_q_job                     = ReadStringIdx();
            idx_q_name                    = ReadStringIdx();
            _q_equip_steplv               = readInt();
            idx_q_consume                 = ReadStringIdx();
            idx_q_attribute               = ReadStringIdx();
            // Score is read before the costume flag here, the reverse of CSuit.reading().
            _q_score                      = readInt();
            _q_clothe_show                = readInt();
            return true;
        }
    }
}
