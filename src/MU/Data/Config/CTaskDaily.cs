/*
 * Holds one row of the daily task table: ids, levels, NPC, monster, dungeon and map coordinates, a
 * kill count, flags for pathfinding, and six text columns covering chat, submitted items,
 * gathering, collection, transfer destination and guide steps. reading() takes twenty values in
 * stored order, keeping the text columns as indexes. Each text property returns a non-null
 * setter-assigned string and otherwise resolves its index through GetString on every access. The
 * integer properties are plain get/set wrappers with no range checks.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CTaskDaily : CfgBean
    {
        public static string TableName = "q_task_daily";

        private int    _q_id;
        private int    _q_type;
        /// <summary>
        /// Index for the opening chat text, resolved while _q_start_chat is null.
        /// </summary>
        private int    idx_q_start_chat;
        private string _q_start_chat;
        private int    _q_task_type;
        /// <summary>
        /// The suggested minimum and maximum levels are stored independently; nothing here compares
        /// them.
        /// </summary>
        private int    _q_mingrade;
        private int    _q_maxgrade;
        private int    _q_npc_id;
        private int    _q_monster;
        /// <summary>
        /// Integer column with no further handling here, read between the monster and the map.
        /// </summary>
        private int    _q_dungeon_id;
        private int    _q_map;
        /// <summary>
        /// Map coordinates are plain integers read directly after _q_map; they are not validated
        /// here.
        /// </summary>
        private int    _q_x;
        private int    _q_y;
        /// <summary>
        /// Number of kills needed to finish the task, stored as an int with no lower bound
        /// enforced.
        /// </summary>
        private int    _q_end_needkillmonster;
        /// <summary>
        /// Index for the submitted-item text, the first of four text columns read back to back.
        /// </summary>
        private int    idx_q_submit_item;
        private string _q_submit_item;
        /// <summary>
        /// Index for the gathering-location text.
        /// </summary>
        private int    idx_q_take_despic;
        private string _q_take_despic;
        /// <summary>
        /// Index for the collection text. It is still read, so it stays in the layout.
        /// </summary>
        private int    idx_q_collection;
        private string _q_collection;
        /// <summary>
        /// Index for the first transfer destination. The destination is text, unlike
        /// _q_finish_Pathfinding, which is an int.
        /// </summary>
        private int    idx_q_transfer_destination;
        private string _q_transfer_destination;
        /// <summary>
        /// Flag column; only the value 1 is described for it.
        /// </summary>
        private int    _q_bool_Pathfinding;
        private int    _q_finish_Pathfinding;
        /// <summary>
        /// Index for the guide-step text. That text packs interface and button ids separated by
        /// colons, and nothing here splits it.
        /// </summary>
        private int    idx_q_break_guide;
        private string _q_break_guide;

        /// <summary>编号</summary>
        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        /// <summary>任务类型\r\n0：普通日常\r\n1：专属、神秘日常\r\n2：硬币日常\r\n3：挂机之王\r\n4：守护者</summary>
        public int    q_type                       { get { return _q_type; } set { _q_type = value; } }
        /// <summary>开始场景对话\r\n字符:loc name</summary>
        public string q_start_chat                 { get { return _q_start_chat == null ? GetString(idx_q_start_chat) : _q_start_chat; } set { _q_start_chat = value; } }
        /// <summary>类型\r\n1：杀怪\r\n2：交道具\r\n4：采集\r\n5：答题\r\n6：守护券派送\r\n7：传送水晶</summary>
        public int    q_task_type                  { get { return _q_task_type; } set { _q_task_type = value; } }
        /// <summary>建议最小等级</summary>
        public int    q_mingrade                   { get { return _q_mingrade; } set { _q_mingrade = value; } }
        /// <summary>建议最大等级</summary>
        public int    q_maxgrade                   { get { return _q_maxgrade; } set { _q_maxgrade = value; } }
        /// <summary>对话NPC</summary>
        public int    q_npc_id                     { get { return _q_npc_id; } set { _q_npc_id = value; } }
        /// <summary>怪物</summary>
        public int    q_monster                    { get { return _q_monster; } set { _q_monster = value; } }
        public int    q_dungeon_id                 { get { return _q_dungeon_id; } set { _q_dungeon_id = value; } }
        /// <summary>地点</summary>
        public int    q_map                        { get { return _q_map; } set { _q_map = value; } }
        /// <summary>地点 x</summary>
        public int    q_x                          { get { return _q_x; } set { _q_x = value; } }
        /// <summary>地点 y</summary>
        public int    q_y                          { get { return _q_y; } set { _q_y = value; } }
        /// <summary>完成杀怪数量</summary>
        public int    q_end_needkillmonster        { get { return _q_end_needkillmonster; } set { _q_end_needkillmonster = value; } }
        /// <summary>提交道具</summary>
        public string q_submit_item                { get { return _q_submit_item == null ? GetString(idx_q_submit_item) : _q_submit_item; } set { _q_submit_item = value; } }
        /// <summary>采集地</summary>
        public string q_take_despic                { get { return _q_take_despic == null ? GetString(idx_q_take_despic) : _q_take_despic; } set { _q_take_despic = value; } }
        /// <summary>密室塔编号\r\n作废</summary>
        public string q_collection                 { get { return _q_collection == null ? GetString(idx_q_collection) : _q_collection; } set { _q_collection = value; } }
        /// <summary>传送第一次目的地</summary>
        public string q_transfer_destination       { get { return _q_transfer_destination == null ? GetString(idx_q_transfer_destination) : _q_transfer_destination; } set { _q_transfer_destination = value; } }
        /// <summary>是否立即前往\r\n1:左键点击自动触发传送 无需点NPC</summary>
        public int    q_bool_Pathfinding           { get { return _q_bool_Pathfinding; } set { _q_bool_Pathfinding = value; } }
        /// <summary>自动传送的终点</summary>
        public int    q_finish_Pathfinding         { get { return _q_finish_Pathfinding; } set { _q_finish_Pathfinding = value; } }
        /// <summary>未完成时引导步骤\r\nfunInterface引导总界面，参数有界面ID与按钮ID，用:分割\r\n2：到指定地点</summary>
        public string q_break_guide                { get { return _q_break_guide == null ? GetString(idx_q_break_guide) : _q_break_guide; } set { _q_break_guide = value; } }

        /// <summary>
        /// Reads one integer, the chat text index, eleven integers, four text indexes, two integers
        /// and the guide index. Each reader takes no position argument, so moving any call shifts
        /// every later field. It returns true unconditionally.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            _q_type                       = readInt();
            idx_q_start_chat              = ReadStringIdx();
            _q_task_type                  = readInt();
            _q_mingrade                   = readInt();
            _q_maxgrade                   = readInt();
            _q_npc_id                     = readInt();
            _q_monster                    = readInt();
            // The dungeon id is read between the monster and the map, matching where the field is
            // declared.
            _q_dungeon_id                 = readInt();
            _q_map                        = readInt();
            _q_x                          = readInt();
            _q_y                          = readInt();
            _q_end_needkillmonster        = readInt();
            idx_q_submit_item             = ReadStringIdx();
            idx_q_take_despic             = ReadStringIdx();
            idx_q_collection              = ReadStringIdx();
            // The last of the four consecutive text indexes; the two pathfinding integers follow
            // it.
            idx_q_transfer_destination    = ReadStringIdx();
            _q_bool_Pathfinding           = readInt();
            _q_finish_Pathfinding         = readInt();
            // The final read; the guide text stays unresolved until q_break_guide is accessed.
            idx_q_break_guide             = ReadStringIdx();
            return true;
        }
    }
}
