/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/魔晶_魔晶品阶.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 魔晶品阶配置
    /// </summary>
    public class CDiamondQuality : CfgBean
    {
        /// <summary>
        /// Creates an empty row: all eight int fields are 0 and idx_q_attr is -1 until reading()
        /// runs.
        /// </summary>
        public CDiamondQuality() {}
        public static string TableName = "q_diamond_quality";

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
        /// <summary>
        /// The quality tier is kept as a raw int with no bound applied.
        /// </summary>
        private int _q_quality;
        /// <summary>
        /// 品阶
        /// </summary>
        public int q_quality
        {
            get { return _q_quality; }
            set { _q_quality = value; }
        }
        /// <summary>
        /// Stored as read, so a value outside the listed kinds is kept without error.
        /// </summary>
        private int _q_type;
        /// <summary>
        /// 1攻击2防御3特殊
        /// </summary>
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }
        private int _q_exp;
        /// <summary>
        /// 被吞噬经验
        /// </summary>
        public int q_exp
        {
            get { return _q_exp; }
            set { _q_exp = value; }
        }
        /// <summary>
        /// A plain int that this class does not check against the listed effect kinds.
        /// </summary>
        private int _q_effect_type;
        /// <summary>
        /// 魔晶特效类型（1攻被动回血2攻击反震3攻敌方向远离4-7生命降低5伤害降低6吸血）
        /// </summary>
        public int q_effect_type
        {
            get { return _q_effect_type; }
            set { _q_effect_type = value; }
        }
        /// <summary>
        /// The only string column in the row. It sits sixth in the record, after q_effect_type.
        /// </summary>
        private int idx_q_attr = -1;
        private string _q_attr;
        /// <summary>
        /// 全局属性
        /// </summary>
        public string q_attr
        {
            // Returns the assigned attribute string when it is non-null, otherwise
            // GetString(idx_q_attr) on each call. The text is not parsed into attributes here.
            get { return _q_attr == null ? GetString(idx_q_attr) : _q_attr; }
            set { _q_attr = value; }
        }
        private int _q_max_level;
        /// <summary>
        /// 最大等级
        /// </summary>
        public int q_max_level
        {
            get { return _q_max_level; }
            set { _q_max_level = value; }
        }
        private int _q_notice;
        /// <summary>
        /// 公告
        /// </summary>
        public int q_notice
        {
            get { return _q_notice; }
            set { _q_notice = value; }
        }
        private int _q_skill;
        /// <summary>
        /// 开启的技能
        /// </summary>
        public int q_skill
        {
            get { return _q_skill; }
            set { _q_skill = value; }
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
            // Column order must match exactly: id, quality, type, exp, effect type, attr index,
            // max level, notice, skill.
            _q_quality = readInt();
            _q_type = readInt();
            _q_exp = readInt();
            _q_effect_type = readInt();
            // Sits between two ints. Reading it out of place would store an int column as a string
            // index and shift the last three ints.
            idx_q_attr = ReadStringIdx();
            _q_max_level = readInt();
            _q_notice = readInt();
            _q_skill = readInt();
            // Returns true after nine reads with no checks.
            return true;
        }

    }

}
