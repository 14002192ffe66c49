/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/转换模型.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 转换模型配置表
    /// </summary>
    public class CConvertModel : CfgBean
    {
        /// <summary>
        /// Creates an empty row. q_weapon, q_deputy_weapon, q_equip and q_wings are 0 and both
        /// string indexes are -1 until reading() runs.
        /// </summary>
        public CConvertModel() {}
        public static string TableName = "q_convert_model";

        // property fields
        private int _q_id;
        /// <summary>
        /// 模型id 
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// This index is used by the q_name getter and stays -1 until reading() sets it.
        /// </summary>
        private int idx_q_name = -1;
        private string _q_name;
        /// <summary>
        /// 模型名字
        /// </summary>
        public string q_name
        {
            // Returns the assigned name if it is non-null. Otherwise it looks the name up by
            // idx_q_name again on each call, so no table text is cached.
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        /// <summary>
        /// A plain int copied from the record, with no string lookup behind it.
        /// </summary>
        private int _q_weapon;
        /// <summary>
        /// 武器
        /// </summary>
        public int q_weapon
        {
            get { return _q_weapon; }
            set { _q_weapon = value; }
        }
        private int _q_deputy_weapon;
        /// <summary>
        /// 副武器
        /// </summary>
        public int q_deputy_weapon
        {
            get { return _q_deputy_weapon; }
            set { _q_deputy_weapon = value; }
        }
        private int _q_equip;
        /// <summary>
        /// 装备部位
        /// </summary>
        public int q_equip
        {
            get { return _q_equip; }
            set { _q_equip = value; }
        }
        private int _q_wings;
        /// <summary>
        /// 翅膀，坐骑，玉玺
        /// </summary>
        public int q_wings
        {
            get { return _q_wings; }
            set { _q_wings = value; }
        }
        /// <summary>
        /// Works like idx_q_name, but is read last, after the four int columns.
        /// </summary>
        private int idx_q_suit = -1;
        private string _q_suit;
        /// <summary>
        /// 万圣节装备套装id
        /// </summary>
        public string q_suit
        {
            get { return _q_suit == null ? GetString(idx_q_suit) : _q_suit; }
            set { _q_suit = value; }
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
            idx_q_name = ReadStringIdx();
            // The four equipment ints sit between the name index and the suit index in the record,
            // and their order here must match it.
            _q_weapon = readInt();
            _q_deputy_weapon = readInt();
            _q_equip = readInt();
            _q_wings = readInt();
            idx_q_suit = ReadStringIdx();
            // No value is range-checked. A 0 read for any int field is stored as is, which looks
            // the same as an unread field.
            return true;
        }

    }

}
