/*
 * Represents one row of the main task table as a CfgBean. reading() pulls fifty-four values in a
 * fixed order: twenty ints, one long for the experience reward and thirty-three string indexes.
 * Numeric columns go straight into their backing fields. Each text column stores only its index,
 * and its getter hands that index to GetString on every read unless a string has been assigned
 * through the setter. Field declarations, properties and reading() calls all follow the same
 * column order, which keeps the three lined up when a column is added.
 */
namespace MU.Data.Config
{
    public class CTaskMain : CfgBean
    {
        /// <summary>
        /// Plain numeric columns have a direct get/set over this field. reading() writes the field
        /// itself, not the setter, so a value set earlier is replaced when reading() runs.
        /// </summary>
        private int _q_taskid;
        private int _q_type;
        /// <summary>
        /// Each string column uses two fields. The idx_ int comes from reading() and the _ string
        /// only from the setter; the getter returns the string when it is non-null and otherwise
        /// GetString(idx).
        /// </summary>
        private int idx_q_param;
        private string _q_param;
        private int _q_chapter_changejob;
        private int idx_q_name;
        private string _q_name;
        private int _q_finsh_type;
        private int _q_task_type;
        private int idx_q_condition;
        private string _q_condition;
        private int idx_q_recommend;
        private string _q_recommend;
        private int idx_q_job;
        private string _q_job;
        private int idx_q_plot_desc;
        private string _q_plot_desc;
        private int idx_q_task_desc;
        private string _q_task_desc;
        private int idx_q_start_chat;
        private string _q_start_chat;
        private int idx_q_task_desc2;
        private string _q_task_desc2;
        private int idx_q_task_depic;
        private string _q_task_depic;
        private int _q_accept_npc;
        private int _q_endnpc;
        private int idx_q_end_need_goods;
        private string _q_end_need_goods;
        private int idx_q_end_need_killmonster;
        private string _q_end_need_killmonster;
        private int idx_q_transfer_destination;
        private string _q_transfer_destination;
        private int idx_q_end_need_achieve;
        private string _q_end_need_achieve;
        private int idx_q_end_resume_goods;
        private string _q_end_resume_goods;
        private int idx_q_next_task;
        private string _q_next_task;
        private int _q_accept_needmingrade;
        private int _q_task_level;
        private int idx_q_valid_condition;
        private string _q_valid_condition;
        private int idx_q_valid_param;
        private string _q_valid_param;
        private int idx_q_rewards_achieve;
        private string _q_rewards_achieve;
        /// <summary>
        /// This is the only long among the row's fields and the only column that reading() fetches
        /// with readLong, so the field's type and that call go together.
        /// </summary>
        private long _q_rewards_exp;
        private int _q_rewards_coin;
        private int _q_rewards_bindYuanBao;
        private int _q_contribute;
        private int _q_banner_money;
        private int idx_q_rewards_goods;
        private string _q_rewards_goods;
        private int _q_collection_target;
        private int idx_q_end_need_qianghua;
        private string _q_end_need_qianghua;
        private int idx_q_transfer;
        private string _q_transfer;
        private int idx_q_other_msg;
        private string _q_other_msg;
        private int _q_double_rewards;
        private int idx_q_end_need_wear;
        private string _q_end_need_wear;
        private int _q_bool_Pathfinding;
        private int _q_accept_Pathfinding;
        private int _q_finish_Pathfinding;
        private int _q_fight_view;
        private int idx_q_word;
        private string _q_word;
        private int idx_q_recomandMonster;
        private string _q_recomandMonster;
        private int idx_q_guide;
        private string _q_guide;
        private int idx_q_guide_taskfinish;
        private string _q_guide_taskfinish;
        private int idx_q_openui;
        private string _q_openui;
        private int _q_finish_openui;
        private int idx_q_break_guide;
        private string _q_break_guide;
        private int idx_q_collection;
        private string _q_collection;
        private int idx_q_dissatisfaction_level;
        private string _q_dissatisfaction_level;
        private int idx_q_need_event;
        private string _q_need_event;

        /// <summary>
        /// Fields start at their defaults, so before reading() every number is 0 and every string
        /// getter calls GetString(0).
        /// </summary>
        public CTaskMain()
        {
        }

        /// <summary>
        /// Static, so one value is shared by every CTaskMain rather than stored per row.
        /// </summary>
        public static string TableName = "q_task_main"; 

        // q_taskid
        public int q_taskid
        {
            get
            {
                // q_taskid is the first value reading() takes; setting it changes only this
                // instance's field.
                return _q_taskid;
            }
 

            set
            {
                _q_taskid = value;
            }
        }

        // q_type
        public int q_type
        {
            get
            {
                // Read second, right after q_taskid; it has its own field, separate from
                // q_task_type and q_finsh_type.
                return _q_type;
            }
 

            set
            {
                _q_type = value;
            }
        }

        // q_param
        public string q_param
        {
            get
            {
                // After reading(), _q_param is still null, so this returns GetString(idx_q_param).
                // After q_param = "a" it returns "a" without calling GetString, and setting it
                // back to null restores the lookup.
                return _q_param == null ? GetString(idx_q_param) : _q_param;
            }
 

            set
            {
                _q_param = value;
            }
        }

        /// <summary>
        /// Integer column read fourth, between the q_param index and the q_name index.
        /// </summary>
        public int q_chapter_changejob
        {
            get
            {
                return _q_chapter_changejob;
            }
 

            set
            {
                _q_chapter_changejob = value;
            }
        }

        // q_name
        public string q_name
        {
            get
            {
                // Nothing is cached: each get while _q_name is null repeats the GetString call.
                return _q_name == null ? GetString(idx_q_name) : _q_name;
            }
 

            set
            {
                _q_name = value;
            }
        }

        // q_finsh_type
        public int q_finsh_type
        {
            get
            {
                return _q_finsh_type;
            }
 

            set
            {
                _q_finsh_type = value;
            }
        }

        // q_task_type
        public int q_task_type
        {
            get
            {
                // Read seventh, directly after q_finsh_type; the two ints are stored
                // independently.
                return _q_task_type;
            }
 

            set
            {
                _q_task_type = value;
            }
        }

        // q_condition
        public string q_condition
        {
            get
            {
                // Returned exactly as GetString or the setter provides it; this class does not
                // parse the condition.
                return _q_condition == null ? GetString(idx_q_condition) : _q_condition;
            }
 

            set
            {
                _q_condition = value;
            }
        }

        // q_recommend
        public string q_recommend
        {
            get
            {
                // q_recommend and q_job are adjacent reads, ninth and tenth, each with its own
                // index.
                return _q_recommend == null ? GetString(idx_q_recommend) : _q_recommend;
            }
 

            set
            {
                _q_recommend = value;
            }
        }

        // q_job
        public string q_job
        {
            get
            {
                return _q_job == null ? GetString(idx_q_job) : _q_job;
            }
 

            set
            {
                _q_job = value;
            }
        }

        // q_plot_desc
        public string q_plot_desc
        {
            get
            {
                // Read eleventh; returns the setter's string when one was assigned, otherwise the
                // text for idx_q_plot_desc.
                return _q_plot_desc == null ? GetString(idx_q_plot_desc) : _q_plot_desc;
            }
 

            set
            {
                _q_plot_desc = value;
            }
        }

        // q_task_desc
        public string q_task_desc
        {
            get
            {
                // Twelfth read; q_task_desc and q_task_desc2 come from different indexes.
                return _q_task_desc == null ? GetString(idx_q_task_desc) : _q_task_desc;
            }
 

            set
            {
                _q_task_desc = value;
            }
        }

        /// <summary>
        /// Text column read thirteenth, after q_task_desc and before q_task_desc2.
        /// </summary>
        public string q_start_chat
        {
            get
            {
                return _q_start_chat == null ? GetString(idx_q_start_chat) : _q_start_chat;
            }
 

            set
            {
                _q_start_chat = value;
            }
        }

        /// <summary>
        /// Fourteenth read, using the same null-fallback getter pattern as q_task_desc.
        /// </summary>
        public string q_task_desc2
        {
            get
            {
                return _q_task_desc2 == null ? GetString(idx_q_task_desc2) : _q_task_desc2;
            }
 

            set
            {
                _q_task_desc2 = value;
            }
        }

        // q_task_depic
        public string q_task_depic
        {
            get
            {
                // Fifteenth read, the last of the run of eight text indexes that starts at
                // q_condition.
                return _q_task_depic == null ? GetString(idx_q_task_depic) : _q_task_depic;
            }
 

            set
            {
                _q_task_depic = value;
            }
        }

        // q_accept_npc
        public int q_accept_npc
        {
            get
            {
                // Set in reading() right after the q_task_depic index; q_endnpc follows it.
                return _q_accept_npc;
            }
 

            set
            {
                _q_accept_npc = value;
            }
        }

        // q_endnpc
        public int q_endnpc
        {
            get
            {
                // Read seventeenth, the last int before the string run from q_end_need_goods to
                // q_next_task.
                return _q_endnpc;
            }
 

            set
            {
                _q_endnpc = value;
            }
        }

        // q_end_need_goods
        public string q_end_need_goods
        {
            get
            {
                // Eighteenth read; the getter looks up idx_q_end_need_goods only while
                // _q_end_need_goods is null.
                return _q_end_need_goods == null ? GetString(idx_q_end_need_goods) : _q_end_need_goods;
            }
 

            set
            {
                _q_end_need_goods = value;
            }
        }

        // q_end_need_killmonster
        public string q_end_need_killmonster
        {
            get
            {
                // Nineteenth read. Overriding it through the setter leaves
                // idx_q_end_need_killmonster untouched, so assigning null restores the table text.
                return _q_end_need_killmonster == null ? GetString(idx_q_end_need_killmonster) : _q_end_need_killmonster;
            }
 

            set
            {
                _q_end_need_killmonster = value;
            }
        }

        // q_transfer_destination
        public string q_transfer_destination
        {
            get
            {
                // Twentieth read, in the middle of the string run.
                return _q_transfer_destination == null ? GetString(idx_q_transfer_destination) : _q_transfer_destination;
            }
 

            set
            {
                _q_transfer_destination = value;
            }
        }

        // q_end_need_achieve
        public string q_end_need_achieve
        {
            get
            {
                // Twenty-first read; text from GetString or the setter is returned as-is.
                return _q_end_need_achieve == null ? GetString(idx_q_end_need_achieve) : _q_end_need_achieve;
            }
 

            set
            {
                _q_end_need_achieve = value;
            }
        }

        // q_end_resume_goods
        public string q_end_resume_goods
        {
            get
            {
                // Twenty-second read, the index just before q_next_task.
                return _q_end_resume_goods == null ? GetString(idx_q_end_resume_goods) : _q_end_resume_goods;
            }
 

            set
            {
                _q_end_resume_goods = value;
            }
        }

        // q_next_task
        public string q_next_task
        {
            get
            {
                // Returned as one string; this getter does not split or convert it.
                return _q_next_task == null ? GetString(idx_q_next_task) : _q_next_task;
            }
 

            set
            {
                _q_next_task = value;
            }
        }

        // q_accept_needmingrade
        public int q_accept_needmingrade
        {
            get
            {
                // Read twenty-fourth, directly after the q_next_task index.
                return _q_accept_needmingrade;
            }
 

            set
            {
                _q_accept_needmingrade = value;
            }
        }

        // q_task_level
        public int q_task_level
        {
            get
            {
                // Read twenty-fifth, the second of the two ints between q_next_task and
                // q_valid_condition.
                return _q_task_level;
            }
 

            set
            {
                _q_task_level = value;
            }
        }

        // q_valid_condition
        public string q_valid_condition
        {
            get
            {
                // Read twenty-sixth. q_valid_param, read next, uses its own index, so the two
                // strings resolve independently.
                return _q_valid_condition == null ? GetString(idx_q_valid_condition) : _q_valid_condition;
            }
 

            set
            {
                _q_valid_condition = value;
            }
        }

        // q_valid_param
        public string q_valid_param
        {
            get
            {
                // Twenty-seventh read, taken in order right after q_valid_condition.
                return _q_valid_param == null ? GetString(idx_q_valid_param) : _q_valid_param;
            }
 

            set
            {
                _q_valid_param = value;
            }
        }

        // q_rewards_achieve
        public string q_rewards_achieve
        {
            get
            {
                // Twenty-eighth read, the string index immediately before the readLong call for
                // q_rewards_exp.
                return _q_rewards_achieve == null ? GetString(idx_q_rewards_achieve) : _q_rewards_achieve;
            }
 

            set
            {
                _q_rewards_achieve = value;
            }
        }

        // q_rewards_exp
        public long q_rewards_exp
        {
            get
            {
                // Plain getter over the long field; values assigned here go through no range
                // check.
                return _q_rewards_exp;
            }
 

            set
            {
                _q_rewards_exp = value;
            }
        }

        // q_rewards_coin
        public int q_rewards_coin
        {
            get
            {
                // Read thirtieth, the first of four consecutive ints after the long read.
                return _q_rewards_coin;
            }
 

            set
            {
                _q_rewards_coin = value;
            }
        }

        // q_rewards_bindYuanBao
        public int q_rewards_bindYuanBao
        {
            get
            {
                // Read thirty-first; the property passes values through unchanged, with no check
                // on sign.
                return _q_rewards_bindYuanBao;
            }
 

            set
            {
                _q_rewards_bindYuanBao = value;
            }
        }

        // q_contribute
        public int q_contribute
        {
            get
            {
                // Thirty-second read; q_banner_money follows as the thirty-third.
                return _q_contribute;
            }
 

            set
            {
                _q_contribute = value;
            }
        }

        // q_banner_money
        public int q_banner_money
        {
            get
            {
                return _q_banner_money;
            }
 

            set
            {
                _q_banner_money = value;
            }
        }

        // q_rewards_goods
        public string q_rewards_goods
        {
            get
            {
                // Read thirty-fourth, the only string index between the reward ints and
                // q_collection_target.
                return _q_rewards_goods == null ? GetString(idx_q_rewards_goods) : _q_rewards_goods;
            }
 

            set
            {
                _q_rewards_goods = value;
            }
        }

        // q_collection_target
        public int q_collection_target
        {
            get
            {
                // Read thirty-fifth, between the q_rewards_goods and q_end_need_qianghua indexes.
                return _q_collection_target;
            }
 

            set
            {
                _q_collection_target = value;
            }
        }

        // q_end_need_qianghua
        public string q_end_need_qianghua
        {
            get
            {
                // Index read thirty-sixth; q_transfer and q_other_msg follow as the next two
                // reads.
                return _q_end_need_qianghua == null ? GetString(idx_q_end_need_qianghua) : _q_end_need_qianghua;
            }
 

            set
            {
                _q_end_need_qianghua = value;
            }
        }

        // q_transfer
        public string q_transfer
        {
            get
            {
                // Thirty-seventh read, the middle of the three string indexes after
                // q_collection_target.
                return _q_transfer == null ? GetString(idx_q_transfer) : _q_transfer;
            }
 

            set
            {
                _q_transfer = value;
            }
        }

        // q_other_msg
        public string q_other_msg
        {
            get
            {
                // Thirty-eighth read, the last of those three consecutive string indexes.
                return _q_other_msg == null ? GetString(idx_q_other_msg) : _q_other_msg;
            }
 

            set
            {
                _q_other_msg = value;
            }
        }

        // q_double_rewards
        public int q_double_rewards
        {
            get
            {
                // Read thirty-ninth, the only int between q_other_msg and q_end_need_wear.
                return _q_double_rewards;
            }
 

            set
            {
                _q_double_rewards = value;
            }
        }

        // q_end_need_wear
        public string q_end_need_wear
        {
            get
            {
                // Read fortieth, the string index just before the three Pathfinding ints.
                return _q_end_need_wear == null ? GetString(idx_q_end_need_wear) : _q_end_need_wear;
            }
 

            set
            {
                _q_end_need_wear = value;
            }
        }

        // q_bool_Pathfinding
        public int q_bool_Pathfinding
        {
            get
            {
                // Stored as a full int; the property does not limit it to any range.
                return _q_bool_Pathfinding;
            }
 

            set
            {
                _q_bool_Pathfinding = value;
            }
        }

        // q_accept_Pathfinding
        public int q_accept_Pathfinding
        {
            get
            {
                // Read forty-second, between q_bool_Pathfinding and q_finish_Pathfinding; the
                // three are consecutive ints.
                return _q_accept_Pathfinding;
            }
 

            set
            {
                _q_accept_Pathfinding = value;
            }
        }

        // q_finish_Pathfinding
        public int q_finish_Pathfinding
        {
            get
            {
                return _q_finish_Pathfinding;
            }
 

            set
            {
                _q_finish_Pathfinding = value;
            }
        }

        // q_fight_view
        public int q_fight_view
        {
            get
            {
                // Read forty-fourth, the last int before five string indexes.
                return _q_fight_view;
            }
 

            set
            {
                _q_fight_view = value;
            }
        }

        // q_word
        public string q_word
        {
            get
            {
                // Forty-fifth read, the first of the five consecutive string indexes after
                // q_fight_view.
                return _q_word == null ? GetString(idx_q_word) : _q_word;
            }
 

            set
            {
                _q_word = value;
            }
        }

        // q_recomandMonster
        public string q_recomandMonster
        {
            get
            {
                return _q_recomandMonster == null ? GetString(idx_q_recomandMonster) : _q_recomandMonster;
            }
 

            set
            {
                _q_recomandMonster = value;
            }
        }

        // q_guide
        public string q_guide
        {
            get
            {
                // q_guide and q_guide_taskfinish have separate indexes and backing strings, so
                // overriding one leaves the other on its lookup.
                return _q_guide == null ? GetString(idx_q_guide) : _q_guide;
            }
 

            set
            {
                _q_guide = value;
            }
        }

        // q_guide_taskfinish
        public string q_guide_taskfinish
        {
            get
            {
                return _q_guide_taskfinish == null ? GetString(idx_q_guide_taskfinish) : _q_guide_taskfinish;
            }
 

            set
            {
                _q_guide_taskfinish = value;
            }
        }

        // q_openui
        public string q_openui
        {
            get
            {
                // Read forty-ninth. The int q_finish_openui, read next, is stored separately and
                // does not affect this getter.
                return _q_openui == null ? GetString(idx_q_openui) : _q_openui;
            }
 

            set
            {
                _q_openui = value;
            }
        }

        // q_finish_openui
        public int q_finish_openui
        {
            get
            {
                // Read fiftieth, the only int among the last nine reads.
                return _q_finish_openui;
            }
 

            set
            {
                _q_finish_openui = value;
            }
        }

        // q_break_guide
        public string q_break_guide
        {
            get
            {
                // Fifty-first read, the first of the four string indexes that close the row.
                return _q_break_guide == null ? GetString(idx_q_break_guide) : _q_break_guide;
            }
 

            set
            {
                _q_break_guide = value;
            }
        }

        // q_collection
        public string q_collection
        {
            get
            {
                // Fifty-second read; this getter is independent of the int q_collection_target.
                return _q_collection == null ? GetString(idx_q_collection) : _q_collection;
            }
 

            set
            {
                _q_collection = value;
            }
        }

        // q_dissatisfaction_level
        public string q_dissatisfaction_level
        {
            get
            {
                // Kept as a string index, so the level value comes back as text from GetString.
                return _q_dissatisfaction_level == null ? GetString(idx_q_dissatisfaction_level) : _q_dissatisfaction_level;
            }
 

            set
            {
                _q_dissatisfaction_level = value;
            }
        }

        // q_need_event
        public string q_need_event
        {
            get
            {
                // Last column of the row: its index is the fifty-fourth and final value reading()
                // takes.
                return _q_need_event == null ? GetString(idx_q_need_event) : _q_need_event;
            }
 

            set
            {
                _q_need_event = value;
            }
        }

        /// <summary>
        /// The read calls take no column name, so only their order maps values to fields.
        /// Inserting, removing or swapping one shifts every later field onto the wrong column.
        /// </summary>
        protected override bool reading()
        {
            // q_taskid is taken first; every later value's position counts from here.
            _q_taskid = readInt();
            _q_type = readInt();
            // String columns store only the index here; the text itself is fetched later by the
            // getter.
            idx_q_param = ReadStringIdx();
            _q_chapter_changejob = readInt();
            idx_q_name = ReadStringIdx();
            _q_finsh_type = readInt();
            _q_task_type = readInt();
            idx_q_condition = ReadStringIdx();
            idx_q_recommend = ReadStringIdx();
            idx_q_job = ReadStringIdx();
            idx_q_plot_desc = ReadStringIdx();
            idx_q_task_desc = ReadStringIdx();
            idx_q_start_chat = ReadStringIdx();
            idx_q_task_desc2 = ReadStringIdx();
            idx_q_task_depic = ReadStringIdx();
            // Two ints follow the run of eight string indexes that began at idx_q_condition.
            _q_accept_npc = readInt();
            _q_endnpc = readInt();
            idx_q_end_need_goods = ReadStringIdx();
            idx_q_end_need_killmonster = ReadStringIdx();
            idx_q_transfer_destination = ReadStringIdx();
            idx_q_end_need_achieve = ReadStringIdx();
            idx_q_end_resume_goods = ReadStringIdx();
            idx_q_next_task = ReadStringIdx();
            // Two ints again, after six string indexes.
            _q_accept_needmingrade = readInt();
            _q_task_level = readInt();
            idx_q_valid_condition = ReadStringIdx();
            idx_q_valid_param = ReadStringIdx();
            idx_q_rewards_achieve = ReadStringIdx();
            // The single readLong call; the surrounding columns use readInt or ReadStringIdx.
            _q_rewards_exp = readLong();
            _q_rewards_coin = readInt();
            _q_rewards_bindYuanBao = readInt();
            _q_contribute = readInt();
            _q_banner_money = readInt();
            idx_q_rewards_goods = ReadStringIdx();
            _q_collection_target = readInt();
            idx_q_end_need_qianghua = ReadStringIdx();
            idx_q_transfer = ReadStringIdx();
            idx_q_other_msg = ReadStringIdx();
            _q_double_rewards = readInt();
            idx_q_end_need_wear = ReadStringIdx();
            // Four consecutive ints, the forty-first to forty-fourth reads.
            _q_bool_Pathfinding = readInt();
            _q_accept_Pathfinding = readInt();
            _q_finish_Pathfinding = readInt();
            _q_fight_view = readInt();
            idx_q_word = ReadStringIdx();
            idx_q_recomandMonster = ReadStringIdx();
            idx_q_guide = ReadStringIdx();
            idx_q_guide_taskfinish = ReadStringIdx();
            idx_q_openui = ReadStringIdx();
            _q_finish_openui = readInt();
            idx_q_break_guide = ReadStringIdx();
            idx_q_collection = ReadStringIdx();
            idx_q_dissatisfaction_level = ReadStringIdx();
            idx_q_need_event = ReadStringIdx();
            // Returns true after all fifty-four reads; no value is checked here.
            return true;
        }

    }
}
