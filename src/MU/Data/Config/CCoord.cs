/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/pk惩罚.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 惩恶扬善配置
    /// </summary>
    public class CCoord : CfgBean
    {
        /// <summary>
        /// Every field is an int, so a new row is all zeros until reading() runs.
        /// </summary>
        public CCoord() {}
        public static string TableName = "q_coord";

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
        private int _q_monster_id;
        /// <summary>
        /// 对应的怪物ID（废弃）
        /// </summary>
        public int q_monster_id
        {
            get { return _q_monster_id; }
            set { _q_monster_id = value; }
        }
        private int _q_map_id;
        /// <summary>
        /// 怪物的地图ID
        /// </summary>
        public int q_map_id
        {
            get { return _q_map_id; }
            set { _q_map_id = value; }
        }
        /// <summary>
        /// Stored as one int taken straight from the record. This class does not split or combine
        /// values.
        /// </summary>
        private int _q_monster_skill;
        /// <summary>
        /// 教训红名时的buffer加上碰中怪物的buffer
        /// </summary>
        public int q_monster_skill
        {
            get { return _q_monster_skill; }
            set { _q_monster_skill = value; }
        }
        private int _q_jail_map_id;
        /// <summary>
        /// 监狱地图ID
        /// </summary>
        public int q_jail_map_id
        {
            get { return _q_jail_map_id; }
            set { _q_jail_map_id = value; }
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
            // q_monster_id must keep its read because the fields after it take their values by
            // position. Skipping it would give q_map_id the monster column.
            _q_monster_id = readInt();
            _q_map_id = readInt();
            _q_monster_skill = readInt();
            _q_jail_map_id = readInt();
            // The row has five ints and no string index, so no getter here calls GetString. Each
            // value is fixed once read unless a setter replaces it.
            return true;
        }

    }

}
