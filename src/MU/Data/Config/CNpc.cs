/*
 * Holds one row of the q_npc table, a wide record that mixes int columns with text columns.
 * reading() fills every backing field in one fixed pass, storing int columns as values and text
 * columns only as an index. Each text property, such as q_name or q_dialog, returns an assigned
 * string if one exists and otherwise resolves its index through GetString, so text is fetched on
 * each get rather than at load. The property list follows the same column order as reading(),
 * which makes it the easiest reference when checking that a field is read into the right slot.
 */
namespace MU.Data.Config
{
    public class CNpc : CfgBean
    {
        private int _q_id;
        private int _q_map;
        private int _q_x;
        private int _q_y;
        /// <summary>
        /// Each text column uses a pair of fields. The idx_ field is set by reading(), and the
        /// underscore field stays null until a setter writes it; the getter prefers the latter.
        /// </summary>
        private int idx_q_name; 
        private string _q_name;
        private int idx_q_function; 
        private string _q_function;
        private int _q_dungeonid;
        private int idx_q_function_key; 
        private string _q_function_key;
        /// <summary>
        /// q_npcdesc is an int column, separate from the text column q_npc_desc read near the end.
        /// The two are distinct fields and neither is derived from the other.
        /// </summary>
        private int _q_npcdesc;
        private int _q_isminimap;
        private int _q_shop;
        private int idx_q_transfer; 
        private string _q_transfer;
        private int idx_q_task; 
        private string _q_task;
        private int idx_q_dialog; 
        private string _q_dialog;
        private int idx_q_speak; 
        private string _q_speak;
        private int _q_speak_time;
        private int _q_resources;
        private int _q_isturn;
        /// <summary>
        /// The three direction components are read as consecutive ints, x then y then z, right
        /// after q_isturn.
        /// </summary>
        private int _q_direction_x;
        private int _q_direction_y;
        private int _q_direction_z;
        private int idx_q_resource; 
        private string _q_resource;
        private int _q_turn;
        private int idx_q_head; 
        private string _q_head;
        private int idx_q_access_play; 
        private string _q_access_play;
        private int idx_q_complete_play; 
        private string _q_complete_play;
        private int _q_isvisible;
        private int idx_q_behavior; 
        private string _q_behavior;
        private int idx_q_clickplay; 
        private string _q_clickplay;
        private int _q_clickscriptid;
        private int _q_viewplay;
        private int _q_field;
        private int _q_collectscript;
        private int _q_collecttime;
        private int _q_displaynpc;
        private int idx_q_acquisition_item; 
        private string _q_acquisition_item;
        private int idx_q_collect_item; 
        private string _q_collect_item;
        private int _q_type;
        private int _q_acquisition_task;
        private int _q_Interactive;
        private int idx_q_sound; 
        private string _q_sound;
        private int _q_ring_chapter;
        private int idx_q_npc_desc; 
        private string _q_npc_desc;
        /// <summary>
        /// q_revive_time is a text column, so its property returns a string resolved via GetString
        /// rather than a number.
        /// </summary>
        private int idx_q_revive_time; 
        private string _q_revive_time;
        /// <summary>
        /// Public, static and writable, this name is shared by every CNpc instance.
        /// </summary>
        public static string TableName = "q_npc";
       
        public int q_id { get { return _q_id; } set { _q_id = value; } }
        public int q_map { get { return _q_map; } set { _q_map = value; } }
        public int q_x { get { return _q_x; } set { _q_x = value; } }
        public int q_y { get { return _q_y; } set { _q_y = value; } }
        /// <summary>
        /// Example: a freshly read row with idx_q_name = 12 returns GetString(12) on each get.
        /// After q_name = "Guard" the getter returns "Guard" without calling GetString, and q_name
        /// = null restores the lookup.
        /// </summary>
        public string q_name {get { return _q_name != null ? _q_name : GetString(idx_q_name); } set { _q_name = value; }}
        public string q_function {get { return _q_function != null ? _q_function : GetString(idx_q_function); } set { _q_function = value; }}
        public int q_dungeonid { get { return _q_dungeonid; } set { _q_dungeonid = value; } }
        public string q_function_key {get { return _q_function_key != null ? _q_function_key : GetString(idx_q_function_key); } set { _q_function_key = value; }}
        public int q_npcdesc { get { return _q_npcdesc; } set { _q_npcdesc = value; } }
        public int q_isminimap { get { return _q_isminimap; } set { _q_isminimap = value; } }
        public int q_shop { get { return _q_shop; } set { _q_shop = value; } }
        public string q_transfer {get { return _q_transfer != null ? _q_transfer : GetString(idx_q_transfer); } set { _q_transfer = value; }}
        public string q_task {get { return _q_task != null ? _q_task : GetString(idx_q_task); } set { _q_task = value; }}
        public string q_dialog {get { return _q_dialog != null ? _q_dialog : GetString(idx_q_dialog); } set { _q_dialog = value; }}
        public string q_speak {get { return _q_speak != null ? _q_speak : GetString(idx_q_speak); } set { _q_speak = value; }}
        public int q_speak_time { get { return _q_speak_time; } set { _q_speak_time = value; } }
        public int q_resources { get { return _q_resources; } set { _q_resources = value; } }
        public int q_isturn { get { return _q_isturn; } set { _q_isturn = value; } }
        public int q_direction_x { get { return _q_direction_x; } set { _q_direction_x = value; } }
        public int q_direction_y { get { return _q_direction_y; } set { _q_direction_y = value; } }
        public int q_direction_z { get { return _q_direction_z; } set { _q_direction_z = value; } }
        public string q_resource {get { return _q_resource != null ? _q_resource : GetString(idx_q_resource); } set { _q_resource = value; }}
        public int q_turn { get { return _q_turn; } set { _q_turn = value; } }
        public string q_head {get { return _q_head != null ? _q_head : GetString(idx_q_head); } set { _q_head = value; }}
        public string q_access_play {get { return _q_access_play != null ? _q_access_play : GetString(idx_q_access_play); } set { _q_access_play = value; }}
        public string q_complete_play {get { return _q_complete_play != null ? _q_complete_play : GetString(idx_q_complete_play); } set { _q_complete_play = value; }}
        public int q_isvisible { get { return _q_isvisible; } set { _q_isvisible = value; } }
        public string q_behavior {get { return _q_behavior != null ? _q_behavior : GetString(idx_q_behavior); } set { _q_behavior = value; }}
        public string q_clickplay {get { return _q_clickplay != null ? _q_clickplay : GetString(idx_q_clickplay); } set { _q_clickplay = value; }}
        public int q_clickscriptid { get { return _q_clickscriptid; } set { _q_clickscriptid = value; } }
        public int q_viewplay { get { return _q_viewplay; } set { _q_viewplay = value; } }
        public int q_field { get { return _q_field; } set { _q_field = value; } }
        public int q_collectscript { get { return _q_collectscript; } set { _q_collectscript = value; } }
        public int q_collecttime { get { return _q_collecttime; } set { _q_collecttime = value; } }
        public int q_displaynpc { get { return _q_displaynpc; } set { _q_displaynpc = value; } }
        public string q_acquisition_item {get { return _q_acquisition_item != null ? _q_acquisition_item : GetString(idx_q_acquisition_item); } set { _q_acquisition_item = value; }}
        public string q_collect_item {get { return _q_collect_item != null ? _q_collect_item : GetString(idx_q_collect_item); } set { _q_collect_item = value; }}
        public int q_type { get { return _q_type; } set { _q_type = value; } }
        public int q_acquisition_task { get { return _q_acquisition_task; } set { _q_acquisition_task = value; } }
        public int q_Interactive { get { return _q_Interactive; } set { _q_Interactive = value; } }
        public string q_sound {get { return _q_sound != null ? _q_sound : GetString(idx_q_sound); } set { _q_sound = value; }}
        public int q_ring_chapter { get { return _q_ring_chapter; } set { _q_ring_chapter = value; } }
        public string q_npc_desc {get { return _q_npc_desc != null ? _q_npc_desc : GetString(idx_q_npc_desc); } set { _q_npc_desc = value; }}
        public string q_revive_time {get { return _q_revive_time != null ? _q_revive_time : GetString(idx_q_revive_time); } set { _q_revive_time = value; }}
        /// <summary>
        /// Reads 44 values, 26 ints and 18 string indices, none with a column argument, so sequence
        /// alone maps stored values to fields. Adding, dropping or swapping one call shifts every
        /// later field onto the wrong column.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt(); 
            _q_map = readInt(); 
            _q_x = readInt(); 
            _q_y = readInt(); 
            // Only the index is stored here and _q_name is left untouched, so a string assigned
            // before reading() runs still shadows the loaded index afterwards.
            idx_q_name = ReadStringIdx(); 
            idx_q_function = ReadStringIdx(); 
            _q_dungeonid = readInt(); 
            idx_q_function_key = ReadStringIdx(); 
            _q_npcdesc = readInt(); 
            _q_isminimap = readInt(); 
            _q_shop = readInt(); 
            idx_q_transfer = ReadStringIdx(); 
            idx_q_task = ReadStringIdx(); 
            idx_q_dialog = ReadStringIdx(); 
            idx_q_speak = ReadStringIdx(); 
            _q_speak_time = readInt(); 
            _q_resources = readInt(); 
            _q_isturn = readInt(); 
            _q_direction_x = readInt(); 
            _q_direction_y = readInt(); 
            _q_direction_z = readInt(); 
            // q_resource (text) and q_resources (int, read earlier) are separate columns despite
            // their near-identical names.
            idx_q_resource = ReadStringIdx(); 
            _q_turn = readInt(); 
            idx_q_head = ReadStringIdx(); 
            idx_q_access_play = ReadStringIdx(); 
            idx_q_complete_play = ReadStringIdx(); 
            _q_isvisible = readInt(); 
            idx_q_behavior = ReadStringIdx(); 
            idx_q_clickplay = ReadStringIdx(); 
            _q_clickscriptid = readInt(); 
            _q_viewplay = readInt(); 
            _q_field = readInt(); 
            _q_collectscript = readInt(); 
            _q_collecttime = readInt(); 
            _q_displaynpc = readInt(); 
            idx_q_acquisition_item = ReadStringIdx(); 
            idx_q_collect_item = ReadStringIdx(); 
            _q_type = readInt(); 
            _q_acquisition_task = readInt(); 
            _q_Interactive = readInt(); 
            idx_q_sound = ReadStringIdx(); 
            _q_ring_chapter = readInt(); 
            idx_q_npc_desc = ReadStringIdx(); 
            // This is the last column of the row. A column added after it in the table needs a
            // matching call appended here, not inserted earlier.
            idx_q_revive_time = ReadStringIdx(); 
            // Always returns true; no read result is checked here.
            return true;
        }
    }
}
