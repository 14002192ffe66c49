/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/转换展示.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 转换展示配置表
    /// </summary>
    public class CConvertShow : CfgBean
    {
        /// <summary>
        /// Creates an empty row whose two string indexes stay -1 until reading() fills them.
        /// </summary>
        public CConvertShow() {}
        public static string TableName = "q_convert_show";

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
        private int _q_item;
        /// <summary>
        /// 道具id
        /// </summary>
        public int q_item
        {
            get { return _q_item; }
            set { _q_item = value; }
        }
        /// <summary>
        /// Points at the current-look string, which q_role_now resolves through GetString on each
        /// read.
        /// </summary>
        private int idx_q_role_now = -1;
        private string _q_role_now;
        /// <summary>
        /// 角色现形象
        /// </summary>
        public string q_role_now
        {
            get { return _q_role_now == null ? GetString(idx_q_role_now) : _q_role_now; }
            // Assigning null restores the lookup through idx_q_role_now.
            set { _q_role_now = value; }
        }
        private int idx_q_show = -1;
        private string _q_show;
        /// <summary>
        /// 锁定展示
        /// </summary>
        public string q_show
        {
            // Falls back to idx_q_show only while _q_show is null. Any assigned string, even an
            // empty one, is returned instead.
            get { return _q_show == null ? GetString(idx_q_show) : _q_show; }
            set { _q_show = value; }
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
            // Two ints are read before the two string indexes, so the record must carry them in
            // that order.
            _q_item = readInt();
            idx_q_role_now = ReadStringIdx();
            idx_q_show = ReadStringIdx();
            // Returns true without checking q_item or the indexes.
            return true;
        }

    }

}
