/*
 * Time : 2017-07-07 09:26:28
 * Path : /config/server/过场动画.txt
*/


namespace MU.Data.Config
{
    /// <summary>
    /// 导演表配置
    /// </summary>
    public class CDirector : CfgBean
    {
        /// <summary>
        /// Creates an empty row. The seventeen int fields are 0 and the eight string indexes are -1
        /// until reading() runs.
        /// </summary>
        public CDirector() {}
        /// <summary>
        /// A static name shared by every row of this table.
        /// </summary>
        public static string TableName = "q_director";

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
        /// The kind of directing step, stored as a raw int. Nothing in this class branches on it.
        /// </summary>
        private int _q_director;
        /// <summary>
        /// 导演类型1特殊喊话2对话3播放模型动作4播放特效5镜头处理6人物遮挡效果7画中画8黑屏9关掉镜头10战斗单元
        /// </summary>
        public int q_director
        {
            get { return _q_director; }
            set { _q_director = value; }
        }
        /// <summary>
        /// The map id as read. Rows for one map are not grouped here.
        /// </summary>
        private int _q_mapid;
        /// <summary>
        /// 地图ID
        /// </summary>
        public int q_mapid
        {
            get { return _q_mapid; }
            set { _q_mapid = value; }
        }
        /// <summary>
        /// The order value is kept as read, and this class does not sort rows by it.
        /// </summary>
        private int _q_implement_num;
        /// <summary>
        /// 实现顺序
        /// </summary>
        public int q_implement_num
        {
            get { return _q_implement_num; }
            set { _q_implement_num = value; }
        }
        private int _q_director_type;
        /// <summary>
        /// 动画分类
        /// </summary>
        public int q_director_type
        {
            get { return _q_director_type; }
            set { _q_director_type = value; }
        }
        /// <summary>
        /// The trigger is stored as text. reading() fills only its index, and q_director_trigger
        /// resolves it.
        /// </summary>
        private int idx_q_director_trigger = -1;
        private string _q_director_trigger;
        /// <summary>
        /// 触发类型
        /// </summary>
        public string q_director_trigger
        {
            // An assigned trigger takes precedence. While the cache is null, every read calls
            // GetString with the stored index.
            get { return _q_director_trigger == null ? GetString(idx_q_director_trigger) : _q_director_trigger; }
            // Writes only the cache. Assigning null re-enables the lookup through
            // idx_q_director_trigger.
            set { _q_director_trigger = value; }
        }
        private int idx_q_cartoon_camera = -1;
        private string _q_cartoon_camera;
        /// <summary>
        /// 创建镜头，在过场动画中创建一个镜头并赋予组成的属性
        /// </summary>
        public string q_cartoon_camera
        {
            get { return _q_cartoon_camera == null ? GetString(idx_q_cartoon_camera) : _q_cartoon_camera; }
            set { _q_cartoon_camera = value; }
        }
        private int idx_q_fight_camera = -1;
        private string _q_fight_camera;
        /// <summary>
        /// 战斗镜头，战斗时可新增镜头并赋予属性
        /// </summary>
        public string q_fight_camera
        {
            get { return _q_fight_camera == null ? GetString(idx_q_fight_camera) : _q_fight_camera; }
            set { _q_fight_camera = value; }
        }
        /// <summary>
        /// Holds only an index. Any structure in the fight-unit text is left for the caller to
        /// parse.
        /// </summary>
        private int idx_q_fight_position = -1;
        private string _q_fight_position;
        /// <summary>
        /// 战斗单元，可设定战斗单元的出现位置，以及战斗单元内部的战斗单位
        /// </summary>
        public string q_fight_position
        {
            get { return _q_fight_position == null ? GetString(idx_q_fight_position) : _q_fight_position; }
            set { _q_fight_position = value; }
        }
        /// <summary>
        /// The unit count is read as an int between the fight-position index and the fight-end
        /// index.
        /// </summary>
        private int _q_fight_number;
        /// <summary>
        /// 战斗条件达成的单位数
        /// </summary>
        public int q_fight_number
        {
            get { return _q_fight_number; }
            set { _q_fight_number = value; }
        }
        private int idx_q_fight_endkey = -1;
        private string _q_fight_endkey;
        /// <summary>
        /// 战斗结束后要执行的片段（内字段和前面q_fight_position一样是用json的形式去设置专属战斗内的对应动画或者特效）
        /// </summary>
        public string q_fight_endkey
        {
            // Uses the same lazy lookup as the other strings, and the text is returned unparsed.
            get { return _q_fight_endkey == null ? GetString(idx_q_fight_endkey) : _q_fight_endkey; }
            set { _q_fight_endkey = value; }
        }
        private int _q_task_complete;
        /// <summary>
        /// 任务完成状态
        /// </summary>
        public int q_task_complete
        {
            get { return _q_task_complete; }
            set { _q_task_complete = value; }
        }
        private int _q_end_director;
        /// <summary>
        /// 结束动画
        /// </summary>
        public int q_end_director
        {
            get { return _q_end_director; }
            set { _q_end_director = value; }
        }
        /// <summary>
        /// The flag is kept as a raw int, so values other than 0 and 1 are stored unchanged.
        /// </summary>
        private int _q_start_black;
        /// <summary>
        /// 开始时黑屏，0无黑屏，1黑屏
        /// </summary>
        public int q_start_black
        {
            get { return _q_start_black; }
            set { _q_start_black = value; }
        }
        private int _q_end_black;
        /// <summary>
        /// 结束时黑屏，0无黑屏，1黑屏
        /// </summary>
        public int q_end_black
        {
            get { return _q_end_black; }
            set { _q_end_black = value; }
        }
        /// <summary>
        /// Kept as one string that this class neither splits nor checks against the kinds it names.
        /// </summary>
        private int idx_q_skill_type = -1;
        private string _q_skill_type;
        /// <summary>
        /// 角色可使用的技能类型（填技能类型-1，战士；-2；法师；-3，牧师）
        /// </summary>
        public string q_skill_type
        {
            get { return _q_skill_type == null ? GetString(idx_q_skill_type) : _q_skill_type; }
            set { _q_skill_type = value; }
        }
        private int _q_ring_function;
        /// <summary>
        /// 结束后继续执行
        /// </summary>
        public int q_ring_function
        {
            get { return _q_ring_function; }
            set { _q_ring_function = value; }
        }
        /// <summary>
        /// A plain int read right after q_ring_function.
        /// </summary>
        private int _q_ring_start;
        /// <summary>
        /// 触发时继续此动画
        /// </summary>
        public int q_ring_start
        {
            get { return _q_ring_start; }
            set { _q_ring_start = value; }
        }
        /// <summary>
        /// Read as an int, so the ratio must be expressed in whole units. No scaling is applied
        /// here.
        /// </summary>
        private int _q_half_dead;
        /// <summary>
        /// 战斗怪物死亡比例
        /// </summary>
        public int q_half_dead
        {
            get { return _q_half_dead; }
            set { _q_half_dead = value; }
        }
        /// <summary>
        /// The target map is kept as an int with no check that it exists.
        /// </summary>
        private int _q_transfer_mapid;
        /// <summary>
        /// 传送目标地图
        /// </summary>
        public int q_transfer_mapid
        {
            get { return _q_transfer_mapid; }
            set { _q_transfer_mapid = value; }
        }
        /// <summary>
        /// A flag read as an int, which the class does not act on.
        /// </summary>
        private int _q_pause;
        /// <summary>
        /// 是否暂停服务端，无战斗动画
        /// </summary>
        public int q_pause
        {
            get { return _q_pause; }
            set { _q_pause = value; }
        }
        /// <summary>
        /// The index for stored text. The class returns the text unchanged and leaves any parsing
        /// to its readers.
        /// </summary>
        private int idx_q_settlement = -1;
        private string _q_settlement;
        /// <summary>
        /// 预解析数据
        /// </summary>
        public string q_settlement
        {
            get { return _q_settlement == null ? GetString(idx_q_settlement) : _q_settlement; }
            set { _q_settlement = value; }
        }
        /// <summary>
        /// The last string index of the row. Its text is fetched only when q_object_information is
        /// read.
        /// </summary>
        private int idx_q_object_information = -1;
        private string _q_object_information;
        /// <summary>
        /// 备注，序列化
        /// </summary>
        public string q_object_information
        {
            get { return _q_object_information == null ? GetString(idx_q_object_information) : _q_object_information; }
            set { _q_object_information = value; }
        }
        /// <summary>
        /// Stored as read, so values other than 1 and 2 are kept without error.
        /// </summary>
        private int _q_global;
        /// <summary>
        /// 全局定时器标签，1开启2关闭
        /// </summary>
        public int q_global
        {
            get { return _q_global; }
            set { _q_global = value; }
        }
        /// <summary>
        /// The wait time is kept as a plain int. The unit and the timeout handling are left to
        /// whoever reads q_waiting.
        /// </summary>
        private int _q_waiting;
        /// <summary>
        /// 客户端等待服务端回应时间，若未做技能且超了这个时间，则触发开始技能，若超时间则强触发技能
        /// </summary>
        public int q_waiting
        {
            get { return _q_waiting; }
            set { _q_waiting = value; }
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
            // Twenty-five reads follow the record's column order exactly. Ints and string indexes
            // are interleaved, so inserting or moving one call misassigns every field after it.
            _q_director = readInt();
            _q_mapid = readInt();
            _q_implement_num = readInt();
            _q_director_type = readInt();
            // Four string indexes come in a row: trigger, cartoon camera, fight camera and fight
            // position.
            idx_q_director_trigger = ReadStringIdx();
            idx_q_cartoon_camera = ReadStringIdx();
            idx_q_fight_camera = ReadStringIdx();
            idx_q_fight_position = ReadStringIdx();
            // The single int between fight position and fight end key. Reading it as a string
            // index would shift both.
            _q_fight_number = readInt();
            idx_q_fight_endkey = ReadStringIdx();
            _q_task_complete = readInt();
            _q_end_director = readInt();
            _q_start_black = readInt();
            _q_end_black = readInt();
            // The skill type index comes after the two black-screen flags and before the ring
            // fields.
            idx_q_skill_type = ReadStringIdx();
            _q_ring_function = readInt();
            _q_ring_start = readInt();
            _q_half_dead = readInt();
            _q_transfer_mapid = readInt();
            _q_pause = readInt();
            // Settlement and object information are the last string indexes, followed by the two
            // final ints.
            idx_q_settlement = ReadStringIdx();
            idx_q_object_information = ReadStringIdx();
            _q_global = readInt();
            _q_waiting = readInt();
            // Returns true once all twenty-five reads are done, and none of the values is checked.
            return true;
        }

    }

}
