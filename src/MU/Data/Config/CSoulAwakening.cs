/*
 * Holds one row of the soul awakening lattice table. reading() takes eight values: three integers,
 * four text indexes and one 64-bit experience total. The text properties return a string set
 * through their setter when one is non-null, and otherwise resolve their index through GetString
 * on each access. Setters can replace any value after loading.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSoulAwakening : CfgBean
    {
        public static string TableName = "q_soul_awakening";

        private int    _q_lattice_id;
        private int    _q_reincarnation;
        private int    idx_q_lattice_name;
        private string _q_lattice_name;
        private int    _q_lattice_order;
        private int    idx_q_lightening_cost;
        private string _q_lightening_cost;
        /// <summary>
        /// Declared long and paired with readLong in reading(), so totals above int.MaxValue
        /// (2,147,483,647) fit. The field type and the read call have to stay in step.
        /// </summary>
        private long   _q_exp;
        /// <summary>
        /// Index for the added-attribute text, used while _q_attribute is null.
        /// </summary>
        private int    idx_q_attribute;
        private string _q_attribute;
        /// <summary>
        /// Index for the module bonus text; the setter-assigned _q_dragon_modular overrides it when
        /// non-null.
        /// </summary>
        private int    idx_q_dragon_modular;
        private string _q_dragon_modular;

        public int    q_lattice_id                 { get { return _q_lattice_id; } set { _q_lattice_id = value; } }
        public int    q_reincarnation              { get { return _q_reincarnation; } set { _q_reincarnation = value; } }
        /// <summary>格子名字\r\n字符</summary>
        public string q_lattice_name               { get { return _q_lattice_name == null ? GetString(idx_q_lattice_name) : _q_lattice_name; } set { _q_lattice_name = value; } }
        public int    q_lattice_order              { get { return _q_lattice_order; } set { _q_lattice_order = value; } }
        /// <summary>点亮所需物品\r\n1:1:1</summary>
        public string q_lightening_cost            { get { return _q_lightening_cost == null ? GetString(idx_q_lightening_cost) : _q_lightening_cost; } set { _q_lightening_cost = value; } }
        /// <summary>(点像之力获得总数)\r\n实数</summary>
        public long   q_exp                        { get { return _q_exp; } set { _q_exp = value; } }
        /// <summary>附加属性</summary>
        public string q_attribute                  { get { return _q_attribute == null ? GetString(idx_q_attribute) : _q_attribute; } set { _q_attribute = value; } }
        /// <summary>基础人物的模块加成　格式：编号:万分比</summary>
        public string q_dragon_modular             { get { return _q_dragon_modular == null ? GetString(idx_q_dragon_modular) : _q_dragon_modular; } set { _q_dragon_modular = value; } }

        /// <summary>
        /// Reads the columns in stored order: id and reincarnation, then name index, order, cost
        /// index, the 64-bit exp, and two more text indexes. It always returns true.
        /// </summary>
        protected override bool reading()
        {
            _q_lattice_id                 = readInt();
            _q_reincarnation              = readInt();
            idx_q_lattice_name            = ReadStringIdx();
            _q_lattice_order              = readInt();
            idx_q_lightening_cost         = ReadStringIdx();
            // The only 64-bit read in this row, so it must remain readLong rather than readInt.
            _q_exp                        = readLong();
            idx_q_attribute               = ReadStringIdx();
            idx_q_dragon_modular          = ReadStringIdx();
            return true;
        }
    }
}
