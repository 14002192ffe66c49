/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/terrorGame_跨服阵营战规则.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 跨服阵营战规则
    /// </summary>
    public class CCrossworldGame : CfgBean
    {
        /// <summary>
        /// Creates an empty row. q_id and q_mapid are 0 and all six string indexes are -1 until
        /// reading() runs.
        /// </summary>
        public CCrossworldGame() {}
        public static string TableName = "q_crossworld_game";

        // property fields
        private int _q_id;
        /// <summary>
        /// 跨服规则ID 勿删！对应Q跨服积分规则.xml
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// Filled by reading() like the other indexes. The getter below turns it into text only
        /// when q_name is read.
        /// </summary>
        private int idx_q_name = -1;
        private string _q_name;
        /// <summary>
        /// （木有用）
        /// </summary>
        public string q_name
        {
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        /// <summary>
        /// The second int column, which sits between the name index and the positions index.
        /// </summary>
        private int _q_mapid;
        /// <summary>
        /// 副本ID 对应scene data
        /// </summary>
        public int q_mapid
        {
            get { return _q_mapid; }
            set { _q_mapid = value; }
        }
        private int idx_q_positions = -1;
        private string _q_positions;
        /// <summary>
        /// 插棋子点 格式： x,y|x1,y2  （木有用）
        /// </summary>
        public string q_positions
        {
            get { return _q_positions == null ? GetString(idx_q_positions) : _q_positions; }
            set { _q_positions = value; }
        }
        /// <summary>
        /// Dates are kept as raw strings. Nothing here parses them, so callers get exactly the
        /// table text.
        /// </summary>
        private int idx_q_startdate = -1;
        private string _q_startdate;
        /// <summary>
        /// 活动开始日期，启服前一周（已没有作用）
        /// </summary>
        public string q_startdate
        {
            get { return _q_startdate == null ? GetString(idx_q_startdate) : _q_startdate; }
            set { _q_startdate = value; }
        }
        private int idx_q_enddate = -1;
        private string _q_enddate;
        /// <summary>
        /// 活动结束日期，启服三周（已没有作用）
        /// </summary>
        public string q_enddate
        {
            get { return _q_enddate == null ? GetString(idx_q_enddate) : _q_enddate; }
            set { _q_enddate = value; }
        }
        /// <summary>
        /// The sign-up window is also stored as text. Comparing it with a time is left to whoever
        /// reads q_prepare_start and q_prepare_end.
        /// </summary>
        private int idx_q_prepare_start = -1;
        private string _q_prepare_start;
        /// <summary>
        /// 报名开始时间
        /// </summary>
        public string q_prepare_start
        {
            // Returns the assigned value when one is set, otherwise GetString with the index from
            // reading().
            get { return _q_prepare_start == null ? GetString(idx_q_prepare_start) : _q_prepare_start; }
            set { _q_prepare_start = value; }
        }
        private int idx_q_prepare_end = -1;
        private string _q_prepare_end;
        /// <summary>
        /// 报名结束时间
        /// </summary>
        public string q_prepare_end
        {
            get { return _q_prepare_end == null ? GetString(idx_q_prepare_end) : _q_prepare_end; }
            set { _q_prepare_end = value; }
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
            // Column order is id, name, map, positions, start date, end date, sign-up start and
            // sign-up end, and these calls follow it one for one.
            idx_q_name = ReadStringIdx();
            _q_mapid = readInt();
            idx_q_positions = ReadStringIdx();
            idx_q_startdate = ReadStringIdx();
            idx_q_enddate = ReadStringIdx();
            // q_prepare_start and q_prepare_end are the last two columns. Reading them before the
            // date indexes would swap their strings.
            idx_q_prepare_start = ReadStringIdx();
            idx_q_prepare_end = ReadStringIdx();
            // Only indexes are stored here. Each string's text is fetched by GetString later, when
            // its property is read, and again on every later read.
            return true;
        }

    }

}
