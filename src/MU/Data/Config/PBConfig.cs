/*
 * Maps rows of eleven configuration tables onto typed objects, one CfgBean subclass per table,
 * each with a static TableName giving its table. In each class, the overridden reading() pulls the
 * row's values in a fixed sequence. Integer columns go straight into backing fields. Each text
 * column is kept only as an index from ReadStringIdx. A string property resolves that index
 * through GetString whenever it is read, unless code has assigned the property. An assigned value
 * shadows the table text until the property is set back to null.
 */
namespace MU.Data.Config
{
    #region CAchieve

    /// <exclude />
    public class CAchieve : CfgBean
    {
        #region field
        /// <summary>
        /// Integer columns live in a single underscore field. Each text column has a pair of
        /// fields: an idx_ field holding the index from ReadStringIdx, and an underscore field that
        /// stays null until a setter assigns it. Before reading() runs, every idx_ field is still
        /// 0, so a string getter on a fresh object passes 0 to GetString.
        /// </summary>
        private int _q_id;
        private int idx_q_pos = 0;
        private string _q_pos;
        private int idx_q_first_name = 0;
        private string _q_first_name;
        private int idx_q_second_name = 0;
        private string _q_second_name;
        private int idx_q_name = 0;
        private string _q_name;
        private int idx_q_describe = 0;
        private string _q_describe;
        private int _q_get_type;
        private int idx_q_get_value = 0;
        private string _q_get_value;
        private int _q_total;
        private int _q_reward_num;
        private int idx_q_awards = 0;
        private string _q_awards;
        private int _q_is_notice;
        private int _q_button_type;
        private int idx_q_button_key = 0;
        private string _q_button_key;
        #endregion

        #region read func
        /// <summary>
        /// readInt and ReadStringIdx take no position argument, so the order of these statements is
        /// the order in which one row's columns are consumed. Swapping two lines would place each
        /// value in the other's field, and every later field would still read in place only if both
        /// calls are of the same kind. To add a column, insert its read at the matching point in
        /// the row. The method always returns true and checks no ranges, so q_get_type or q_total
        /// keep whatever number the row holds.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_pos = ReadStringIdx();
            idx_q_first_name = ReadStringIdx();
            idx_q_second_name = ReadStringIdx();
            idx_q_name = ReadStringIdx();
            idx_q_describe = ReadStringIdx();
            _q_get_type = readInt();
            idx_q_get_value = ReadStringIdx();
            _q_total = readInt();
            _q_reward_num = readInt();
            idx_q_awards = ReadStringIdx();
            _q_is_notice = readInt();
            _q_button_type = readInt();
            idx_q_button_key = ReadStringIdx();
            return true;
        }
        #endregion

        #region propertys

        /// <summary>
        /// TableName is a public static field, not a constant, so it can be reassigned at run time.
        /// Each class here declares its own copy with a different table name.
        /// </summary>
        public static string TableName = "q_achieve";

        /// <summary>
        /// 成就编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 坐标：A0 归属页签A的0个page
        /// </summary>
        public string q_pos
        {
            // The result is not cached: while _q_pos is null, each read calls GetString(idx_q_pos)
            // again. Any non-null assignment, even an empty string, counts as set and hides the
            // table text.
            get { return _q_pos == null ? GetString(idx_q_pos) : _q_pos; }
            set { _q_pos = value; }
        }
        /// <summary>
        /// 一级名称
        /// </summary>
        public string q_first_name
        {
            get { return _q_first_name == null ? GetString(idx_q_first_name) : _q_first_name; }
            set { _q_first_name = value; }
        }
        /// <summary>
        /// 二级名称
        /// </summary>
        public string q_second_name
        {
            get { return _q_second_name == null ? GetString(idx_q_second_name) : _q_second_name; }
            set { _q_second_name = value; }
        }
        /// <summary>
        /// 成就名称
        /// </summary>
        public string q_name
        {
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        /// <summary>
        /// 成就描述
        /// </summary>
        public string q_describe
        {
            get { return _q_describe == null ? GetString(idx_q_describe) : _q_describe; }
            set { _q_describe = value; }
        }
        /// <summary>
        /// 成就是否完成依据类型 1每日活跃 2钻石消耗 3月卡开通 4杀怪统计 5穿戴装备 6升级 7打开界面 8对战PVP 9等级礼包购买 10爬塔 11千魂幻境 12押镖 13材料副本 14黄金副本 15技能副本 16战神擂台 17战功系统 18炼金 19跨服战场 20欺负新手 21钓人 22刻印 23精魄 24神兵 25炼体 26宝石镶嵌 27古代战场 28幸运转盘 29成就 30日程活动 31吃气球游戏 32老玩家回归 33合区大礼包 34活动排行奖励 35坐骑召唤 36跨服boss 37完成限时活动数计算 38消息盒子 39副本扫荡 40封神榜系统 41累计保证金 42跨服仙峰论剑 44跨服对战排行榜 46跨服副本 47神魔大陆开始 48累计在线 49萌新翻倍
        /// </summary>
        public int q_get_type
        {
            // Only the raw number from the row comes back; the list of types in the summary is not
            // checked here. A value outside that list, such as 43, passes through unchanged.
            get { return _q_get_type; }
            set { _q_get_type = value; }
        }
        /// <summary>
        /// 前端用于判断的值
        /// </summary>
        public string q_get_value
        {
            // Returned as text; no conversion to a number happens in this class, whatever the
            // value holds.
            get { return _q_get_value == null ? GetString(idx_q_get_value) : _q_get_value; }
            set { _q_get_value = value; }
        }
        /// <summary>
        /// 完成成就需要的总进度
        /// </summary>
        public int q_total
        {
            // No relation between q_total and q_reward_num is enforced here; each is an
            // independent integer from the row.
            get { return _q_total; }
            set { _q_total = value; }
        }
        /// <summary>
        /// 多次成就累加需累计完成的次数
        /// </summary>
        public int q_reward_num
        {
            get { return _q_reward_num; }
            set { _q_reward_num = value; }
        }
        /// <summary>
        /// 奖励 多次成就奖励分发 配置数组（string） 完成几次成就得到对应位置的成就奖励 完成第1次成就得第1段奖励的配置 完成第5次成就得第5段奖励的配置 不足段数的分发组8888：0 （最少0段 最多5段）
        /// </summary>
        public string q_awards
        {
            // Shadowing example: after q_awards = "x", the getter returns "x" without touching
            // idx_q_awards; after q_awards = null, it returns GetString(idx_q_awards) again. The
            // segment layout described in the summary is not parsed here, so callers get the whole
            // string.
            get { return _q_awards == null ? GetString(idx_q_awards) : _q_awards; }
            set { _q_awards = value; }
        }
        /// <summary>
        /// 是否公服滚动公告0不滚动1滚动
        /// </summary>
        public int q_is_notice
        {
            get { return _q_is_notice; }
            set { _q_is_notice = value; }
        }
        /// <summary>
        /// 是否需要点击按钮完成成就0不需要1需要
        /// </summary>
        public int q_button_type
        {
            get { return _q_button_type; }
            set { _q_button_type = value; }
        }
        /// <summary>
        /// 客户端触发按钮事件与q_openui字段配合关系1使用红点2特殊功能3面板事件数据0已刷道具数据100传庇护石200通知功能打开201 吃气球数据301通知打开面板302通知打开指定模块
        /// </summary>
        public string q_button_key
        {
            // Unlike q_button_type, which is an integer flag, this key is a string column resolved
            // through its index.
            get { return _q_button_key == null ? GetString(idx_q_button_key) : _q_button_key; }
            set { _q_button_key = value; }
        }
        #endregion


    }

    #endregion

    #region CActivationAttribute

    /// <exclude />
    public class CActivationAttribute : CfgBean
    {
        #region field
        /// <summary>
        /// Four integer columns surround one text column, q_attribute_show, which is held as an
        /// index until it is read.
        /// </summary>
        private int _q_id;
        private int _q_type;
        private int _q_param;
        private int idx_q_attribute_show = 0;
        private string _q_attribute_show;
        private int _q_fighting_capacity;
        #endregion

        #region read func
        /// <summary>
        /// Reads five values in this sequence: q_id, q_type, q_param, the string index for
        /// q_attribute_show, then q_fighting_capacity. Moving the ReadStringIdx call would put an
        /// index into an integer field and an integer into the index.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_type = readInt();
            _q_param = readInt();
            idx_q_attribute_show = ReadStringIdx();
            _q_fighting_capacity = readInt();
            return true;
        }
        #endregion

        #region propertys

        public static string TableName = "q_activation_attribute";

        /// <summary>
        /// 编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 类型（argument_name）
        /// </summary>
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }
        /// <summary>
        /// 参数（涉及的参数）
        /// </summary>
        public int q_param
        {
            get { return _q_param; }
            set { _q_param = value; }
        }
        /// <summary>
        /// 前段描述（描述key）
        /// </summary>
        public string q_attribute_show
        {
            // Setting this property changes only this in-memory object; idx_q_attribute_show keeps
            // pointing at the table text, which returns once the property is set to null.
            get { return _q_attribute_show == null ? GetString(idx_q_attribute_show) : _q_attribute_show; }
            set { _q_attribute_show = value; }
        }
        /// <summary>
        /// 后段描述（战斗力）
        /// </summary>
        public int q_fighting_capacity
        {
            // Stored as a plain int from the row, with no scaling or bounds applied.
            get { return _q_fighting_capacity; }
            set { _q_fighting_capacity = value; }
        }
        #endregion


    }

    #endregion

    #region CActive

    /// <exclude />
    public class CActive : CfgBean
    {
        #region field
        /// <summary>
        /// Seven integer columns and four text columns; q_name, q_function_list, q_icon, q_key and
        /// q_area are the string-backed ones.
        /// </summary>
        private int _q_id;
        private int _q_function;
        private int idx_q_name = 0;
        private string _q_name;
        private int idx_q_function_list = 0;
        private string _q_function_list;
        private int idx_q_icon = 0;
        private string _q_icon;
        private int _q_type;
        private int idx_q_key = 0;
        private string _q_key;
        private int _q_visible;
        private int _q_is_show;
        private int idx_q_area = 0;
        private string _q_area;
        private int _q_delaytime;
        #endregion

        #region read func
        /// <summary>
        /// Eleven values per row: integers and string indices alternate irregularly, so each
        /// statement must keep its kind (readInt versus ReadStringIdx) as well as its place.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_function = readInt();
            idx_q_name = ReadStringIdx();
            idx_q_function_list = ReadStringIdx();
            idx_q_icon = ReadStringIdx();
            _q_type = readInt();
            idx_q_key = ReadStringIdx();
            _q_visible = readInt();
            _q_is_show = readInt();
            idx_q_area = ReadStringIdx();
            _q_delaytime = readInt();
            return true;
        }
        #endregion

        #region propertys

        /// <summary>
        /// The table name is a public static field and is shared by all CActive instances.
        /// </summary>
        public static string TableName = "q_active";

        /// <summary>
        /// ID
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 功能编号
        /// </summary>
        public int q_function
        {
            get { return _q_function; }
            set { _q_function = value; }
        }
        /// <summary>
        /// 功能名称
        /// </summary>
        public string q_name
        {
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        /// <summary>
        /// 功能模块列表
        /// </summary>
        public string q_function_list
        {
            // The list is returned as one string; splitting it into separate modules is left to
            // the caller.
            get { return _q_function_list == null ? GetString(idx_q_function_list) : _q_function_list; }
            set { _q_function_list = value; }
        }
        /// <summary>
        /// 图标
        /// </summary>
        public string q_icon
        {
            get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
            set { _q_icon = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }
        /// <summary>
        /// 对应的OpenUI
        /// </summary>
        public string q_key
        {
            get { return _q_key == null ? GetString(idx_q_key) : _q_key; }
            set { _q_key = value; }
        }
        /// <summary>
        /// 类型=1 活跃  可见（001） 无序不可见（000）
        /// </summary>
        public int q_visible
        {
            // The value is kept exactly as the row's integer; nothing here interprets it as flags
            // or digits.
            get { return _q_visible; }
            set { _q_visible = value; }
        }
        /// <summary>
        /// 是否正在进行 0为未进行 1为正在进行 该功能有组队类时置1
        /// </summary>
        public int q_is_show
        {
            get { return _q_is_show; }
            set { _q_is_show = value; }
        }
        /// <summary>
        /// 类型 key的提示语
        /// </summary>
        public string q_area
        {
            get { return _q_area == null ? GetString(idx_q_area) : _q_area; }
            set { _q_area = value; }
        }
        /// <summary>
        /// 延时多少秒后进入
        /// </summary>
        public int q_delaytime
        {
            // Returned as the raw integer; no time unit conversion is done in this class.
            get { return _q_delaytime; }
            set { _q_delaytime = value; }
        }
        #endregion


    }

    #endregion

    #region CActiveCalendar

    /// <exclude />
    public class CActiveCalendar : CfgBean
    {
        #region field
        /// <summary>
        /// One integer key followed by eight text columns: a time column and one per weekday.
        /// </summary>
        private int _q_id;
        private int idx_q_time = 0;
        private string _q_time;
        private int idx_q_monday = 0;
        private string _q_monday;
        private int idx_q_tuesday = 0;
        private string _q_tuesday;
        private int idx_q_wednsday = 0;
        private string _q_wednsday;
        private int idx_q_thursday = 0;
        private string _q_thursday;
        private int idx_q_friday = 0;
        private string _q_friday;
        private int idx_q_saturday = 0;
        private string _q_saturday;
        private int idx_q_sunday = 0;
        private string _q_sunday;
        #endregion

        #region read func
        /// <summary>
        /// Reads q_id and then eight string indices: q_time, then Monday through Sunday. All eight
        /// calls are ReadStringIdx, so reordering them would not fail. It would silently show one
        /// day's text under another day's property.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_time = ReadStringIdx();
            idx_q_monday = ReadStringIdx();
            idx_q_tuesday = ReadStringIdx();
            idx_q_wednsday = ReadStringIdx();
            idx_q_thursday = ReadStringIdx();
            idx_q_friday = ReadStringIdx();
            idx_q_saturday = ReadStringIdx();
            idx_q_sunday = ReadStringIdx();
            return true;
        }
        #endregion

        #region propertys

        /// <summary>
        /// Each class defines its own static TableName, so changing this one does not affect the
        /// others.
        /// </summary>
        public static string TableName = "q_active_calendar";

        /// <summary>
        /// 编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public string q_time
        {
            // The time text is returned unparsed; no format is checked here.
            get { return _q_time == null ? GetString(idx_q_time) : _q_time; }
            set { _q_time = value; }
        }
        /// <summary>
        /// 星期一
        /// </summary>
        public string q_monday
        {
            get { return _q_monday == null ? GetString(idx_q_monday) : _q_monday; }
            set { _q_monday = value; }
        }
        /// <summary>
        /// 星期二
        /// </summary>
        public string q_tuesday
        {
            get { return _q_tuesday == null ? GetString(idx_q_tuesday) : _q_tuesday; }
            set { _q_tuesday = value; }
        }
        /// <summary>
        /// 星期三
        /// </summary>
        public string q_wednsday
        {
            // The weekday properties are independent. Overriding one day leaves the other six
            // resolving from their own indices.
            get { return _q_wednsday == null ? GetString(idx_q_wednsday) : _q_wednsday; }
            set { _q_wednsday = value; }
        }
        /// <summary>
        /// 星期四
        /// </summary>
        public string q_thursday
        {
            get { return _q_thursday == null ? GetString(idx_q_thursday) : _q_thursday; }
            set { _q_thursday = value; }
        }
        /// <summary>
        /// 星期五
        /// </summary>
        public string q_friday
        {
            get { return _q_friday == null ? GetString(idx_q_friday) : _q_friday; }
            set { _q_friday = value; }
        }
        /// <summary>
        /// 星期六
        /// </summary>
        public string q_saturday
        {
            get { return _q_saturday == null ? GetString(idx_q_saturday) : _q_saturday; }
            set { _q_saturday = value; }
        }
        /// <summary>
        /// 星期日
        /// </summary>
        public string q_sunday
        {
            get { return _q_sunday == null ? GetString(idx_q_sunday) : _q_sunday; }
            // Sunday is the last value read for a row, so a row with fewer columns would leave
            // this index misread first.
            set { _q_sunday = value; }
        }
        #endregion


    }

    #endregion

    #region CActiveEvent

    /// <exclude />
    public class CActiveEvent : CfgBean
    {
        #region field
        /// <summary>
        /// The widest table here: 23 integer columns and 13 text columns, each text column backed
        /// by an idx_/underscore pair.
        /// </summary>
        private int _q_id;
        private int _q_value;
        private int idx_q_name = 0;
        private string _q_name;
        private int _q_type;
        private int idx_q_type_addition = 0;
        private string _q_type_addition;
        private int _q_refresh;
        private int idx_q_desc = 0;
        private string _q_desc;
        private int _q_group;
        private int _q_dungeon_id;
        private int _q_activity_id;
        private int _q_index;
        private int _q_score_type;
        private int _q_score;
        private int _q_totle_score;
        private int _q_function_id;
        private int _q_level;
        private int _q_max_level;
        private int idx_q_pre_txt = 0;
        private string _q_pre_txt;
        private int idx_q_open_time = 0;
        private string _q_open_time;
        private int idx_q_end_time = 0;
        private string _q_end_time;
        private int idx_q_icon = 0;
        private string _q_icon;
        private int idx_q_reward_show = 0;
        private string _q_reward_show;
        private int idx_q_open_ui = 0;
        private string _q_open_ui;
        private int _q_close_ui;
        private int _q_recommand;
        private int _q_new_active;
        private int _q_red_id;
        private int idx_q_new_open = 0;
        private string _q_new_open;
        private int idx_q_new_end = 0;
        private string _q_new_end;
        private int _q_can_help;
        private int _q_help_score;
        private int _q_task_id;
        private int idx_q_trailer_des = 0;
        private string _q_trailer_des;
        private int _q_activity_id_server;
        private int idx_q_activity_id_client = 0;
        private string _q_activity_id_client;
        private int _q_interserver;
        #endregion

        #region read func
        /// <summary>
        /// Reads 36 values, 23 with readInt and 13 with ReadStringIdx, in the order shown. Near the
        /// end, q_activity_id_server is an integer while q_activity_id_client is a string index.
        /// Those two adjacent reads must keep their distinct kinds.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_value = readInt();
            idx_q_name = ReadStringIdx();
            _q_type = readInt();
            idx_q_type_addition = ReadStringIdx();
            _q_refresh = readInt();
            idx_q_desc = ReadStringIdx();
            _q_group = readInt();
            _q_dungeon_id = readInt();
            _q_activity_id = readInt();
            _q_index = readInt();
            _q_score_type = readInt();
            _q_score = readInt();
            _q_totle_score = readInt();
            _q_function_id = readInt();
            _q_level = readInt();
            _q_max_level = readInt();
            idx_q_pre_txt = ReadStringIdx();
            idx_q_open_time = ReadStringIdx();
            idx_q_end_time = ReadStringIdx();
            idx_q_icon = ReadStringIdx();
            idx_q_reward_show = ReadStringIdx();
            idx_q_open_ui = ReadStringIdx();
            _q_close_ui = readInt();
            _q_recommand = readInt();
            _q_new_active = readInt();
            _q_red_id = readInt();
            idx_q_new_open = ReadStringIdx();
            idx_q_new_end = ReadStringIdx();
            _q_can_help = readInt();
            _q_help_score = readInt();
            _q_task_id = readInt();
            idx_q_trailer_des = ReadStringIdx();
            _q_activity_id_server = readInt();
            idx_q_activity_id_client = ReadStringIdx();
            _q_interserver = readInt();
            return true;
        }
        #endregion

        #region propertys

        /// <summary>
        /// Name of the table this class describes; kept as a mutable static string like the other
        /// classes.
        /// </summary>
        public static string TableName = "q_active_event";

        /// <summary>
        /// ID
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 序名（），用于开关和参数表
        /// </summary>
        public int q_value
        {
            get { return _q_value; }
            set { _q_value = value; }
        }
        /// <summary>
        /// Same lookup rule as the documented string properties: the table text is used until a
        /// non-null value is assigned.
        /// </summary>
        public string q_name
        {
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        /// <summary>
        /// 完成活动类型，如：1 活跃活动
        /// </summary>
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }
        /// <summary>
        /// 活动类型用参数
        /// </summary>
        public string q_type_addition
        {
            get { return _q_type_addition == null ? GetString(idx_q_type_addition) : _q_type_addition; }
            set { _q_type_addition = value; }
        }
        /// <summary>
        /// 是否每日刷新，0为每日刷新，1永久刷新
        /// </summary>
        public int q_refresh
        {
            // The flag is returned as the row stores it; nothing in this class acts on it.
            get { return _q_refresh; }
            set { _q_refresh = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string q_desc
        {
            get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
            set { _q_desc = value; }
        }
        /// <summary>
        /// 活动分组
        /// </summary>
        public int q_group
        {
            get { return _q_group; }
            set { _q_group = value; }
        }
        /// <summary>
        /// 关联副本【搜sky_dungeon】，不用填0
        /// </summary>
        public int q_dungeon_id
        {
            // A value of 0 is returned like any other; no lookup of the linked dungeon happens
            // here.
            get { return _q_dungeon_id; }
            set { _q_dungeon_id = value; }
        }
        /// <summary>
        /// 关联活动【搜q_activity】，不用填0
        /// </summary>
        public int q_activity_id
        {
            get { return _q_activity_id; }
            set { _q_activity_id = value; }
        }
        /// <summary>
        /// 活动中序列[如·*：1/2],0表示该活动无序列
        /// </summary>
        public int q_index
        {
            // Only the stored integer; no relation to q_group or other rows is checked.
            get { return _q_index; }
            set { _q_index = value; }
        }
        /// <summary>
        /// 活动成绩分类
        /// </summary>
        public int q_score_type
        {
            get { return _q_score_type; }
            set { _q_score_type = value; }
        }
        /// <summary>
        /// 活动成绩
        /// </summary>
        public int q_score
        {
            get { return _q_score; }
            set { _q_score = value; }
        }
        /// <summary>
        /// 活动最高成绩
        /// </summary>
        public int q_totle_score
        {
            get { return _q_totle_score; }
            set { _q_totle_score = value; }
        }
        /// <summary>
        /// 关联功能开放
        /// </summary>
        public int q_function_id
        {
            get { return _q_function_id; }
            set { _q_function_id = value; }
        }
        /// <summary>
        /// 活动等级开放
        /// </summary>
        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }
        /// <summary>
        /// 活动开放最高级【*：x-y】
        /// </summary>
        public int q_max_level
        {
            // q_level and q_max_level are read independently, so nothing here enforces q_level <=
            // q_max_level.
            get { return _q_max_level; }
            set { _q_max_level = value; }
        }
        /// <summary>
        /// 开启描述
        /// </summary>
        public string q_pre_txt
        {
            get { return _q_pre_txt == null ? GetString(idx_q_pre_txt) : _q_pre_txt; }
            set { _q_pre_txt = value; }
        }
        public string q_open_time
        {
            // Open and end times stay raw text. No parsing or validation of the time strings
            // happens in this class.
            get { return _q_open_time == null ? GetString(idx_q_open_time) : _q_open_time; }
            set { _q_open_time = value; }
        }
        public string q_end_time
        {
            get { return _q_end_time == null ? GetString(idx_q_end_time) : _q_end_time; }
            set { _q_end_time = value; }
        }
        /// <summary>
        /// 活动图标显示图标名
        /// </summary>
        public string q_icon
        {
            get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
            set { _q_icon = value; }
        }
        /// <summary>
        /// 角色屏显示图标名
        /// </summary>
        public string q_reward_show
        {
            get { return _q_reward_show == null ? GetString(idx_q_reward_show) : _q_reward_show; }
            set { _q_reward_show = value; }
        }
        /// <summary>
        /// 活动未完成时打开的UI
        /// </summary>
        public string q_open_ui
        {
            get { return _q_open_ui == null ? GetString(idx_q_open_ui) : _q_open_ui; }
            set { _q_open_ui = value; }
        }
        /// <summary>
        /// 完成是否关闭ui
        /// </summary>
        public int q_close_ui
        {
            // Kept as an integer rather than a bool, so any row value, not only 0 or 1, passes
            // through.
            get { return _q_close_ui; }
            set { _q_close_ui = value; }
        }
        /// <summary>
        /// 最多推荐排序
        /// </summary>
        public int q_recommand
        {
            get { return _q_recommand; }
            set { _q_recommand = value; }
        }
        /// <summary>
        /// 活动新开标志
        /// </summary>
        public int q_new_active
        {
            get { return _q_new_active; }
            set { _q_new_active = value; }
        }
        /// <summary>
        /// 是否开启红点
        /// </summary>
        public int q_red_id
        {
            get { return _q_red_id; }
            set { _q_red_id = value; }
        }
        /// <summary>
        /// 新活动开启时间
        /// </summary>
        public string q_new_open
        {
            // Like q_open_time, this is unparsed text resolved through its index.
            get { return _q_new_open == null ? GetString(idx_q_new_open) : _q_new_open; }
            set { _q_new_open = value; }
        }
        /// <summary>
        /// 新活动结束时间
        /// </summary>
        public string q_new_end
        {
            get { return _q_new_end == null ? GetString(idx_q_new_end) : _q_new_end; }
            set { _q_new_end = value; }
        }
        /// <summary>
        /// 帮助玩家获取活动积分
        /// </summary>
        public int q_can_help
        {
            get { return _q_can_help; }
            set { _q_can_help = value; }
        }
        /// <summary>
        /// 给予帮助积分
        /// </summary>
        public int q_help_score
        {
            get { return _q_help_score; }
            set { _q_help_score = value; }
        }
        /// <summary>
        /// 关联任务
        /// </summary>
        public int q_task_id
        {
            get { return _q_task_id; }
            set { _q_task_id = value; }
        }
        /// <summary>
        /// 预告描述
        /// </summary>
        public string q_trailer_des
        {
            get { return _q_trailer_des == null ? GetString(idx_q_trailer_des) : _q_trailer_des; }
            set { _q_trailer_des = value; }
        }
        /// <summary>
        /// 服务器活动关联，关联q_worldactivity的 id
        /// </summary>
        public int q_activity_id_server
        {
            // Integer link to another table; whether that id exists is not checked here.
            get { return _q_activity_id_server; }
            set { _q_activity_id_server = value; }
        }
        /// <summary>
        /// 前端活动关联，进入对应的玩法；开放的 玩法IID ‘值，搜索
        /// </summary>
        public string q_activity_id_client
        {
            // The client-side link is a string column, unlike its integer server-side counterpart
            // above.
            get { return _q_activity_id_client == null ? GetString(idx_q_activity_id_client) : _q_activity_id_client; }
            set { _q_activity_id_client = value; }
        }
        /// <summary>
        /// 是否互动类玩法（比如对战）
        /// </summary>
        public int q_interserver
        {
            get { return _q_interserver; }
            set { _q_interserver = value; }
        }
        #endregion


    }

    #endregion

    #region CActiveGesture

    /// <exclude />
    public class CActiveGesture : CfgBean
    {
        #region field
        /// <summary>
        /// Eleven integer columns and seven text columns. Here q_type is a string, unlike the
        /// integer q_type in other classes in this namespace.
        /// </summary>
        private int _q_id;
        private int idx_q_type = 0;
        private string _q_type;
        private int _q_is_force;
        private int _q_group;
        private int _q_force_open;
        private int _q_action_interrupt;
        private int idx_q_open_ui = 0;
        private string _q_open_ui;
        private int _q_model_position;
        private int _q_model_direction;
        private int idx_q_action = 0;
        private string _q_action;
        private int idx_q_chat = 0;
        private string _q_chat;
        private int _q_dialog;
        private int _q_dialog_direction;
        private int _q_arrow_position;
        private int idx_q_sound = 0;
        private string _q_sound;
        private int idx_q_gesture = 0;
        private string _q_gesture;
        private int _q_is_exit;
        private int idx_q_dipaly_again = 0;
        private string _q_dipaly_again;
        #endregion

        #region read func
        /// <summary>
        /// Reads 18 values per row. The first string index, for q_type, comes right after q_id, so
        /// a reader expecting an integer type column would misalign every later field.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_type = ReadStringIdx();
            _q_is_force = readInt();
            _q_group = readInt();
            _q_force_open = readInt();
            _q_action_interrupt = readInt();
            idx_q_open_ui = ReadStringIdx();
            _q_model_position = readInt();
            _q_model_direction = readInt();
            idx_q_action = ReadStringIdx();
            idx_q_chat = ReadStringIdx();
            _q_dialog = readInt();
            _q_dialog_direction = readInt();
            _q_arrow_position = readInt();
            idx_q_sound = ReadStringIdx();
            idx_q_gesture = ReadStringIdx();
            _q_is_exit = readInt();
            idx_q_dipaly_again = ReadStringIdx();
            return true;
        }
        #endregion

        #region propertys

        public static string TableName = "q_active_gesture";

        /// <summary>
        /// 编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public string q_type
        {
            // Because q_type is string-backed here, assigning it replaces the table text, and null
            // restores the lookup through idx_q_type.
            get { return _q_type == null ? GetString(idx_q_type) : _q_type; }
            set { _q_type = value; }
        }
        /// <summary>
        /// 是否强制执行
        /// </summary>
        public int q_is_force
        {
            get { return _q_is_force; }
            set { _q_is_force = value; }
        }
        /// <summary>
        /// 组号
        /// </summary>
        public int q_group
        {
            get { return _q_group; }
            set { _q_group = value; }
        }
        /// <summary>
        /// 强制打开界面
        /// </summary>
        public int q_force_open
        {
            get { return _q_force_open; }
            set { _q_force_open = value; }
        }
        /// <summary>
        /// (p149对应字段无任何操作时该操作执行期间内是否被打断（0被打断 1不打断）)
        /// </summary>
        public int q_action_interrupt
        {
            // Returned as the raw integer from the row; the 0/1 meaning in the summary is not
            // enforced.
            get { return _q_action_interrupt; }
            set { _q_action_interrupt = value; }
        }
        /// <summary>
        /// 打开指定的界面
        /// </summary>
        public string q_open_ui
        {
            get { return _q_open_ui == null ? GetString(idx_q_open_ui) : _q_open_ui; }
            set { _q_open_ui = value; }
        }
        /// <summary>
        /// 位置
        /// </summary>
        public int q_model_position
        {
            get { return _q_model_position; }
            set { _q_model_position = value; }
        }
        /// <summary>
        /// 方向
        /// </summary>
        public int q_model_direction
        {
            get { return _q_model_direction; }
            set { _q_model_direction = value; }
        }
        /// <summary>
        /// 动作
        /// </summary>
        public string q_action
        {
            get { return _q_action == null ? GetString(idx_q_action) : _q_action; }
            set { _q_action = value; }
        }
        /// <summary>
        /// 聊天冒泡
        /// </summary>
        public string q_chat
        {
            get { return _q_chat == null ? GetString(idx_q_chat) : _q_chat; }
            set { _q_chat = value; }
        }
        /// <summary>
        /// 是否有对话框(p152对应字段从前序行为到下一次动作开始的间隔时间 0表示紧紧相邻 单位为秒)
        /// </summary>
        public int q_dialog
        {
            // An integer column; the timing described in the summary is not applied by this class.
            get { return _q_dialog; }
            set { _q_dialog = value; }
        }
        /// <summary>
        /// 对话方向
        /// </summary>
        public int q_dialog_direction
        {
            get { return _q_dialog_direction; }
            set { _q_dialog_direction = value; }
        }
        /// <summary>
        /// 箭头位置
        /// </summary>
        public int q_arrow_position
        {
            get { return _q_arrow_position; }
            set { _q_arrow_position = value; }
        }
        /// <summary>
        /// 音效
        /// </summary>
        public string q_sound
        {
            get { return _q_sound == null ? GetString(idx_q_sound) : _q_sound; }
            set { _q_sound = value; }
        }
        /// <summary>
        /// 表情
        /// </summary>
        public string q_gesture
        {
            get { return _q_gesture == null ? GetString(idx_q_gesture) : _q_gesture; }
            set { _q_gesture = value; }
        }
        /// <summary>
        /// 是否点击关闭
        /// </summary>
        public int q_is_exit
        {
            get { return _q_is_exit; }
            set { _q_is_exit = value; }
        }
        /// <summary>
        /// 重复显现
        /// </summary>
        public string q_dipaly_again
        {
            // A string column, so the repeat setting is returned as text and not converted to a
            // count or flag here.
            get { return _q_dipaly_again == null ? GetString(idx_q_dipaly_again) : _q_dipaly_again; }
            set { _q_dipaly_again = value; }
        }
        #endregion


    }

    #endregion

    #region CActiveGuide

    /// <exclude />
    public class CActiveGuide : CfgBean
    {
        #region field
        /// <summary>
        /// Two integers and two text columns; q_group is a string here, unlike the integer q_group
        /// in CActiveGesture.
        /// </summary>
        private int _q_id;
        private int _q_type;
        private int idx_q_key = 0;
        private string _q_key;
        private int idx_q_group = 0;
        private string _q_group;
        #endregion

        #region read func
        /// <summary>
        /// Four reads per row: two readInt calls, then two ReadStringIdx calls, for q_key and
        /// q_group.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_type = readInt();
            idx_q_key = ReadStringIdx();
            idx_q_group = ReadStringIdx();
            return true;
        }
        #endregion

        #region propertys

        public static string TableName = "q_active_guide";

        /// <summary>
        /// 编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 对应战斗的类型，波数和类型符合，则触发后继
        /// </summary>
        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value; }
        }
        /// <summary>
        /// 开启按钮
        /// </summary>
        public string q_key
        {
            get { return _q_key == null ? GetString(idx_q_key) : _q_key; }
            set { _q_key = value; }
        }
        /// <summary>
        /// 动作组
        /// </summary>
        public string q_group
        {
            // The group is returned as text; mapping it to gesture rows is not done here.
            get { return _q_group == null ? GetString(idx_q_group) : _q_group; }
            set { _q_group = value; }
        }
        #endregion


    }

    #endregion

    #region CActiveReward

    /// <exclude />
    public class CActiveReward : CfgBean
    {
        #region field
        /// <summary>
        /// Four integer columns and five text columns, with q_effcet kept as an integer.
        /// </summary>
        private int _q_id;
        private int idx_q_rewardname = 0;
        private string _q_rewardname;
        private int _q_value_min;
        private int idx_q_icon = 0;
        private string _q_icon;
        private int _q_quality;
        private int _q_effcet;
        private int idx_q_box_icon = 0;
        private string _q_box_icon;
        private int idx_q_item = 0;
        private string _q_item;
        private int idx_q_desc = 0;
        private string _q_desc;
        #endregion

        #region read func
        /// <summary>
        /// Nine reads per row. q_quality and q_effcet are read back to back as integers between the
        /// q_icon and q_box_icon indices.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_rewardname = ReadStringIdx();
            _q_value_min = readInt();
            idx_q_icon = ReadStringIdx();
            _q_quality = readInt();
            _q_effcet = readInt();
            idx_q_box_icon = ReadStringIdx();
            idx_q_item = ReadStringIdx();
            idx_q_desc = ReadStringIdx();
            return true;
        }
        #endregion

        #region propertys

        public static string TableName = "q_active_reward";

        /// <summary>
        /// id
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 奖励名称
        /// </summary>
        public string q_rewardname
        {
            get { return _q_rewardname == null ? GetString(idx_q_rewardname) : _q_rewardname; }
            set { _q_rewardname = value; }
        }
        /// <summary>
        /// 奖励次数配置下限
        /// </summary>
        public int q_value_min
        {
            // Lower bound stored as a plain integer; no upper bound column exists in this table.
            get { return _q_value_min; }
            set { _q_value_min = value; }
        }
        /// <summary>
        /// 主界面图标
        /// </summary>
        public string q_icon
        {
            get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
            set { _q_icon = value; }
        }
        /// <summary>
        /// 奖励道具品质
        /// </summary>
        public int q_quality
        {
            get { return _q_quality; }
            set { _q_quality = value; }
        }
        /// <summary>
        /// 特效
        /// </summary>
        public int q_effcet
        {
            get { return _q_effcet; }
            set { _q_effcet = value; }
        }
        /// <summary>
        /// 奖励图标
        /// </summary>
        public string q_box_icon
        {
            get { return _q_box_icon == null ? GetString(idx_q_box_icon) : _q_box_icon; }
            set { _q_box_icon = value; }
        }
        /// <summary>
        /// 关联道具
        /// </summary>
        public string q_item
        {
            // The linked item is a string, returned whole without splitting into item ids.
            get { return _q_item == null ? GetString(idx_q_item) : _q_item; }
            set { _q_item = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string q_desc
        {
            get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
            set { _q_desc = value; }
        }
        #endregion


    }

    #endregion

    #region CActivities

    /// <exclude />
    public class CActivities : CfgBean
    {
        #region field
        /// <summary>
        /// Six integer columns and five text columns; q_event_id links to another table by number.
        /// </summary>
        private int _q_id;
        private int _q_event_id;
        private int idx_q_name = 0;
        private string _q_name;
        private int _q_need_level;
        private int idx_q_items = 0;
        private string _q_items;
        private int idx_q_items_show = 0;
        private string _q_items_show;
        private int idx_q_ways = 0;
        private string _q_ways;
        private int _q_interserver;
        private int _q_open_tips;
        private int idx_q_icon = 0;
        private string _q_icon;
        private int _q_active;
        #endregion

        #region read func
        /// <summary>
        /// Eleven reads per row. q_interserver and q_open_tips are read together between the q_ways
        /// and q_icon indices.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_event_id = readInt();
            idx_q_name = ReadStringIdx();
            _q_need_level = readInt();
            idx_q_items = ReadStringIdx();
            idx_q_items_show = ReadStringIdx();
            idx_q_ways = ReadStringIdx();
            _q_interserver = readInt();
            _q_open_tips = readInt();
            idx_q_icon = ReadStringIdx();
            _q_active = readInt();
            return true;
        }
        #endregion

        #region propertys

        public static string TableName = "q_activities";

        /// <summary>
        /// 编号
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 活动ID，与活动表的编号对应
        /// </summary>
        public int q_event_id
        {
            // Only the stored number; nothing here checks that a matching event row exists.
            get { return _q_event_id; }
            set { _q_event_id = value; }
        }
        /// <summary>
        /// 名字
        /// </summary>
        public string q_name
        {
            get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
            set { _q_name = value; }
        }
        /// <summary>
        /// 需求等级
        /// </summary>
        public int q_need_level
        {
            get { return _q_need_level; }
            set { _q_need_level = value; }
        }
        /// <summary>
        /// 关联道具
        /// </summary>
        public string q_items
        {
            get { return _q_items == null ? GetString(idx_q_items) : _q_items; }
            set { _q_items = value; }
        }
        /// <summary>
        /// 展示道具，取名字和描述
        /// </summary>
        public string q_items_show
        {
            // Returned as one string; selecting a name and description from it is left to the
            // caller.
            get { return _q_items_show == null ? GetString(idx_q_items_show) : _q_items_show; }
            set { _q_items_show = value; }
        }
        /// <summary>
        /// 描述提示
        /// </summary>
        public string q_ways
        {
            get { return _q_ways == null ? GetString(idx_q_ways) : _q_ways; }
            set { _q_ways = value; }
        }
        /// <summary>
        /// 是否是跨服活动
        /// </summary>
        public int q_interserver
        {
            get { return _q_interserver; }
            set { _q_interserver = value; }
        }
        /// <summary>
        /// 何时打开提示
        /// </summary>
        public int q_open_tips
        {
            get { return _q_open_tips; }
            set { _q_open_tips = value; }
        }
        /// <summary>
        /// icon
        /// </summary>
        public string q_icon
        {
            get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
            set { _q_icon = value; }
        }
        /// <summary>
        /// 活跃1主动参与活动0自动触发
        /// </summary>
        public int q_active
        {
            // Stored as an integer, so values other than 0 and 1 are kept as read.
            get { return _q_active; }
            set { _q_active = value; }
        }
        #endregion


    }

    #endregion

    #region CAngemaReward

    /// <exclude />
    public class CAngemaReward : CfgBean
    {
        #region field
        /// <summary>
        /// Only two integer columns and no q_id; q_score is the first value read for each row.
        /// </summary>
        private int _q_score;
        private int _q_exp;
        #endregion

        #region read func
        /// <summary>
        /// With no string columns, this class never calls ReadStringIdx or GetString.
        /// </summary>
        protected override bool reading()
        {
            _q_score = readInt();
            _q_exp = readInt();
            return true;
        }
        #endregion

        #region propertys

        public static string TableName = "q_angema_reward";

        /// <summary>
        /// 战功分数
        /// </summary>
        public int q_score
        {
            // The score is returned as stored; no lookup across rows happens here.
            get { return _q_score; }
            set { _q_score = value; }
        }
        /// <summary>
        /// 奖励经验
        /// </summary>
        public int q_exp
        {
            get { return _q_exp; }
            set { _q_exp = value; }
        }
        #endregion


    }

    #endregion

    #region CAnswerReward

    /// <exclude />
    public class CAnswerReward : CfgBean
    {
        #region field
        /// <summary>
        /// Two integers and one text column, q_desc.
        /// </summary>
        private int _q_id;
        private int _q_num;
        private int idx_q_desc = 0;
        private string _q_desc;
        #endregion

        #region read func
        /// <summary>
        /// Three reads per row: q_id and q_num as integers, then the index for q_desc.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_num = readInt();
            idx_q_desc = ReadStringIdx();
            return true;
        }
        #endregion

        #region propertys

        public static string TableName = "q_answer_reward";

        /// <summary>
        /// 答题奖励id
        /// </summary>
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        /// <summary>
        /// 累计答题数
        /// </summary>
        public int q_num
        {
            // The count is returned raw; matching a player's total against it is not done here.
            get { return _q_num; }
            set { _q_num = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string q_desc
        {
            // Returns GetString(idx_q_desc) while no description has been assigned, otherwise the
            // assigned text.
            get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
            set { _q_desc = value; }
        }
        #endregion


    }

    #endregion

}
