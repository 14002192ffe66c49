/*
 * Turns rows of several configuration tables into typed objects, one class per table, each
 * deriving from CfgBean and naming its table in a static TableName. When the overridden reading
 * method runs, each class pulls its columns from the base reader in a fixed sequence. Integer
 * columns are stored directly, while text columns are stored only as an index obtained from
 * ReadStringIdx. The matching string properties resolve that index through GetString on each get,
 * unless a setter has put a string in the backing field, which then takes precedence. The read
 * sequence is the only link to the serialized data, so a column must be added or moved in reading
 * exactly where it sits in the data.
 */
using MU.Data.Config;
using System.Runtime.CompilerServices;
namespace MU.Data.Config
{
    /// <summary>
    /// Holds one row of the table named by TableName; reading consumes 47 values per row, integers
    /// and string indexes interleaved in the order the fields are listed below.
    /// </summary>
    public class CVip : CfgBean
    {
        /// <summary>
        /// Integer backing fields hold the value assigned in reading and are returned unchanged by
        /// their properties; each stays zero until reading runs or a setter is used.
        /// </summary>
        private int _q_id;
        private int _q_level;
        /// <summary>
        /// Each idx_ field holds the index returned by ReadStringIdx for one text column; it is
        /// kept even after a string is assigned, so setting the string property back to null makes
        /// the getter fall back to GetString with this index again.
        /// </summary>
        private int idx_q_name;
        /// <summary>
        /// String backing fields start as null and are filled only by the property setter; reading
        /// never assigns them, so right after a load every text property is served through
        /// GetString.
        /// </summary>
        private string _q_name;
        private int _q_exp;
        private int _q_active;
        private int _q_monsterexp;
        private int idx_q_attribute;
        private string _q_attribute;
        private int idx_q_devil;
        private string _q_devil;
        private int _q_auto_bannertask;
        private int _q_call;
        private int _q_transaction;
        private int _q_transfer;
        private int _q_magic_exp;
        private int _q_store;
        private int _q_pray;
        private int _q_pray_gold;
        /// <summary>
        /// Public, static and not readonly: one value is shared by every CVip instance, and any
        /// code that reassigns it changes what every later reader of CVip.TableName sees.
        /// </summary>
        public static string TableName = "q_vip";
        private int _q_gem_num;
        private int _q_bosshome;
        private int idx_q_magicruins;
        private string _q_magicruins;
        private int _q_gnome;
        private int idx_q_single_boss;
        private string _q_single_boss;

        private int idx_q_twilight;
        private string _q_twilight;
        private int idx_q_black_door;
        private string _q_black_door;
        private int _q_onekey_dailytask;
        private int _q_hook_pay;
        private int _q_sp;
        private int _q_ring;
        private int _q_title;
        private int _q_forbidden_area;
        private int _q_droit_num;
        private int _q_item;
        private int idx_q_vip_desc;
        private string _q_vip_desc;
        private int idx_q_renew_desc;
        private string _q_renew_desc;
        private int idx_q_recommend;
        private string _q_recommend;
        private int idx_q_vip_tips;
        private string _q_vip_tips;
        private int idx_q_title_desc;
        private string _q_title_desc;
        private int idx_q_now_level;
        private string _q_now_level;
        private int idx_q_next_level;
        private string _q_next_level;
        private int _q_yunbuy_rate;
        private int idx_q_yuandan_num;
        private string _q_yuandan_num;
        private int idx_q_lucky_draw;
        private string _q_lucky_draw;
        private int idx_q_yuanxiao_num;
        private string _q_yuanxiao_num;
        private int _q_lost_tower;
        private int _q_tower_boss_tired;
        private int _q_oblivion;
        private int idx_q_tree_num;
        private string _q_tree_num;
        private int idx_q_qixi_num;
        private string _q_qixi_num;
        /// <summary>
        /// Integer properties are plain field wrappers: a setter changes only this in-memory
        /// object, and a later call to reading overwrites the field with the next value from the
        /// reader.
        /// </summary>
        public int q_id
        {
            get
            {
                return this._q_id;
            }
            set
            {
                this._q_id = value;
            }
        }
        public int q_level
        {
            get
            {
                return this._q_level;
            }
            set
            {
                this._q_level = value;
            }
        }
        public string q_name
        {
            get
            {
                // Setter value first, lookup second, the pattern every string property here
                // follows. A non-null value from the setter wins; otherwise the index saved in
                // reading is resolved with GetString. The getter stores nothing, so each get calls
                // GetString again. For example, after q_name = "x" the getter returns "x"; after
                // q_name = null it returns GetString(idx_q_name) once more.
                return (this._q_name == null) ? this.GetString(this.idx_q_name) : this._q_name;
            }
            set
            {
                this._q_name = value;
            }
        }
        public int q_exp
        {
            get
            {
                return this._q_exp;
            }
            set
            {
                this._q_exp = value;
            }
        }
        public int q_active
        {
            get
            {
                return this._q_active;
            }
            set
            {
                this._q_active = value;
            }
        }
        public int q_monsterexp
        {
            get
            {
                return this._q_monsterexp;
            }
            set
            {
                this._q_monsterexp = value;
            }
        }
        public string q_attribute
        {
            get
            {
                // Same pattern as q_name; on an instance where reading has not run,
                // idx_q_attribute is still its default 0, so the getter would pass 0 to GetString
                // rather than an index read from the data.
                return (this._q_attribute == null) ? this.GetString(this.idx_q_attribute) : this._q_attribute;
            }
            set
            {
                this._q_attribute = value;
            }
        }
        public string q_devil
        {
            get
            {
                return (this._q_devil == null) ? this.GetString(this.idx_q_devil) : this._q_devil;
            }
            set
            {
                this._q_devil = value;
            }
        }
        public int q_auto_bannertask
        {
            get
            {
                return this._q_auto_bannertask;
            }
            set
            {
                this._q_auto_bannertask = value;
            }
        }
        public int q_call
        {
            get
            {
                return this._q_call;
            }
            set
            {
                this._q_call = value;
            }
        }
        public int q_transaction
        {
            get
            {
                return this._q_transaction;
            }
            set
            {
                this._q_transaction = value;
            }
        }
        public int q_transfer
        {
            get
            {
                return this._q_transfer;
            }
            set
            {
                this._q_transfer = value;
            }
        }
        public int q_magic_exp
        {
            get
            {
                return this._q_magic_exp;
            }
            set
            {
                this._q_magic_exp = value;
            }
        }
        public int q_store
        {
            get
            {
                return this._q_store;
            }
            set
            {
                this._q_store = value;
            }
        }
        public int q_pray
        {
            get
            {
                return this._q_pray;
            }
            set
            {
                this._q_pray = value;
            }
        }
        public int q_pray_gold
        {
            get
            {
                return this._q_pray_gold;
            }
            set
            {
                this._q_pray_gold = value;
            }
        }
        public int q_gem_num
        {
            get
            {
                return this._q_gem_num;
            }
            set
            {
                this._q_gem_num = value;
            }
        }
        public int q_bosshome
        {
            get
            {
                return this._q_bosshome;
            }
            set
            {
                this._q_bosshome = value;
            }
        }
        public string q_magicruins
        {
            get
            {
                return (this._q_magicruins == null) ? this.GetString(this.idx_q_magicruins) : this._q_magicruins;
            }
            set
            {
                this._q_magicruins = value;
            }
        }
        public int q_gnome
        {
            get
            {
                return this._q_gnome;
            }
            set
            {
                this._q_gnome = value;
            }
        }
        public string q_single_boss
        {
            get
            {
                return (this._q_single_boss == null) ? this.GetString(this.idx_q_single_boss) : this._q_single_boss;
            }
            set
            {
                this._q_single_boss = value;
            }
        }
        public string q_twilight
        {
            get
            {
                return (this._q_twilight == null) ? this.GetString(this.idx_q_twilight) : this._q_twilight;
            }
            set
            {
                this._q_twilight = value;
            }
        }
        public string q_black_door
        {
            get
            {
                return (this._q_black_door == null) ? this.GetString(this.idx_q_black_door) : this._q_black_door;
            }
            set
            {
                this._q_black_door = value;
            }
        }
        public int q_onekey_dailytask
        {
            get
            {
                return this._q_onekey_dailytask;
            }
            set
            {
                this._q_onekey_dailytask = value;
            }
        }
        public int q_hook_pay
        {
            get
            {
                return this._q_hook_pay;
            }
            set
            {
                this._q_hook_pay = value;
            }
        }
        public int q_sp
        {
            get
            {
                return this._q_sp;
            }
            set
            {
                this._q_sp = value;
            }
        }
        public int q_ring
        {
            get
            {
                return this._q_ring;
            }
            set
            {
                this._q_ring = value;
            }
        }
        public int q_title
        {
            get
            {
                return this._q_title;
            }
            set
            {
                this._q_title = value;
            }
        }
        public int q_forbidden_area
        {
            get
            {
                return this._q_forbidden_area;
            }
            set
            {
                this._q_forbidden_area = value;
            }
        }
        public int q_droit_num
        {
            get
            {
                return this._q_droit_num;
            }
            set
            {
                this._q_droit_num = value;
            }
        }
        public int q_item
        {
            get
            {
                return this._q_item;
            }
            set
            {
                this._q_item = value;
            }
        }
        /// <summary>
        /// Like every text setter here, this one writes only this instance's backing field; other
        /// CVip rows and the index from reading are left untouched.
        /// </summary>
        public string q_vip_desc
        {
            get
            {
                return (this._q_vip_desc == null) ? this.GetString(this.idx_q_vip_desc) : this._q_vip_desc;
            }
            set
            {
                this._q_vip_desc = value;
            }
        }
        public string q_renew_desc
        {
            get
            {
                return (this._q_renew_desc == null) ? this.GetString(this.idx_q_renew_desc) : this._q_renew_desc;
            }
            set
            {
                this._q_renew_desc = value;
            }
        }
        public string q_recommend
        {
            get
            {
                return (this._q_recommend == null) ? this.GetString(this.idx_q_recommend) : this._q_recommend;
            }
            set
            {
                this._q_recommend = value;
            }
        }
        public string q_vip_tips
        {
            get
            {
                return (this._q_vip_tips == null) ? this.GetString(this.idx_q_vip_tips) : this._q_vip_tips;
            }
            set
            {
                this._q_vip_tips = value;
            }
        }
        public string q_title_desc
        {
            get
            {
                return (this._q_title_desc == null) ? this.GetString(this.idx_q_title_desc) : this._q_title_desc;
            }
            set
            {
                this._q_title_desc = value;
            }
        }
        public string q_now_level
        {
            get
            {
                return (this._q_now_level == null) ? this.GetString(this.idx_q_now_level) : this._q_now_level;
            }
            set
            {
                this._q_now_level = value;
            }
        }
        public string q_next_level
        {
            get
            {
                return (this._q_next_level == null) ? this.GetString(this.idx_q_next_level) : this._q_next_level;
            }
            set
            {
                this._q_next_level = value;
            }
        }
        public int q_yunbuy_rate
        {
            get
            {
                return this._q_yunbuy_rate;
            }
            set
            {
                this._q_yunbuy_rate = value;
            }
        }
        public string q_yuandan_num
        {
            get
            {
                return (this._q_yuandan_num == null) ? this.GetString(this.idx_q_yuandan_num) : this._q_yuandan_num;
            }
            set
            {
                this._q_yuandan_num = value;
            }
        }
        public string q_lucky_draw
        {
            get
            {
                return (this._q_lucky_draw == null) ? this.GetString(this.idx_q_lucky_draw) : this._q_lucky_draw;
            }
            set
            {
                this._q_lucky_draw = value;
            }
        }
        public string q_yuanxiao_num
        {
            get
            {
                return (this._q_yuanxiao_num == null) ? this.GetString(this.idx_q_yuanxiao_num) : this._q_yuanxiao_num;
            }
            set
            {
                this._q_yuanxiao_num = value;
            }
        }
        public int q_lost_tower
        {
            get
            {
                return this._q_lost_tower;
            }
            set
            {
                this._q_lost_tower = value;
            }
        }
        public int q_tower_boss_tired
        {
            get
            {
                return this._q_tower_boss_tired;
            }
            set
            {
                this._q_tower_boss_tired = value;
            }
        }
        public int q_oblivion
        {
            get
            {
                return this._q_oblivion;
            }
            set
            {
                this._q_oblivion = value;
            }
        }
        public string q_tree_num
        {
            get
            {
                return (this._q_tree_num == null) ? this.GetString(this.idx_q_tree_num) : this._q_tree_num;
            }
            set
            {
                this._q_tree_num = value;
            }
        }
        public string q_qixi_num
        {
            get
            {
                return (this._q_qixi_num == null) ? this.GetString(this.idx_q_qixi_num) : this._q_qixi_num;
            }
            set
            {
                this._q_qixi_num = value;
            }
        }
        /// <summary>
        /// Reads one CVip row. Each column is consumed from the base reader in the exact order
        /// below, with readInt for integer columns and ReadStringIdx for text columns, and the
        /// result goes into the backing field. The reads are positional and carry no column names.
        /// Swapping two lines, dropping one, or inserting a new column anywhere but its real
        /// position moves every later value into the wrong field, and a swapped pair of the same
        /// kind raises no error.
        /// </summary>
        protected override bool reading()
        {
            // q_id is the first value of the row; nothing here checks it for uniqueness or range.
            this._q_id = base.readInt();
            this._q_level = base.readInt();
            // Only the index is stored here; the text itself is fetched later, on each get of
            // q_name.
            this.idx_q_name = base.ReadStringIdx();
            this._q_exp = base.readInt();
            this._q_active = base.readInt();
            this._q_monsterexp = base.readInt();
            this.idx_q_attribute = base.ReadStringIdx();
            this.idx_q_devil = base.ReadStringIdx();
            this._q_auto_bannertask = base.readInt();
            this._q_call = base.readInt();
            this._q_transaction = base.readInt();
            this._q_transfer = base.readInt();
            this._q_magic_exp = base.readInt();
            this._q_store = base.readInt();
            this._q_pray = base.readInt();
            this._q_pray_gold = base.readInt();
            this._q_gem_num = base.readInt();
            this._q_bosshome = base.readInt();
            // q_magicruins is the first text index after ten consecutive integer reads; it must
            // stay a ReadStringIdx call at this position, or every column after it takes the wrong
            // value.
            this.idx_q_magicruins = base.ReadStringIdx();
            this._q_gnome = base.readInt();
            this.idx_q_single_boss = base.ReadStringIdx();
            this.idx_q_twilight = base.ReadStringIdx();
            this.idx_q_black_door = base.ReadStringIdx();
            this._q_onekey_dailytask = base.readInt();
            this._q_hook_pay = base.readInt();
            this._q_sp = base.readInt();
            this._q_ring = base.readInt();
            this._q_title = base.readInt();
            this._q_forbidden_area = base.readInt();
            this._q_droit_num = base.readInt();
            this._q_item = base.readInt();
            // Seven text indexes are read back to back, from q_vip_desc to q_next_level. Each
            // ReadStringIdx call returns the same kind of value, so a swap here would not fail; it
            // would only make one property show another column's text.
            this.idx_q_vip_desc = base.ReadStringIdx();
            this.idx_q_renew_desc = base.ReadStringIdx();
            this.idx_q_recommend = base.ReadStringIdx();
            this.idx_q_vip_tips = base.ReadStringIdx();
            this.idx_q_title_desc = base.ReadStringIdx();
            this.idx_q_now_level = base.ReadStringIdx();
            this.idx_q_next_level = base.ReadStringIdx();
            // q_yunbuy_rate is an integer between two runs of text indexes; it must stay a readInt
            // call at this spot for the rest of the row to line up.
            this._q_yunbuy_rate = base.readInt();
            this.idx_q_yuandan_num = base.ReadStringIdx();
            this.idx_q_lucky_draw = base.ReadStringIdx();
            this.idx_q_yuanxiao_num = base.ReadStringIdx();
            this._q_lost_tower = base.readInt();
            this._q_tower_boss_tired = base.readInt();
            this._q_oblivion = base.readInt();
            this.idx_q_tree_num = base.ReadStringIdx();
            // Last column of the row. A column appended to the table data would be read after this
            // line and before the return.
            this.idx_q_qixi_num = base.ReadStringIdx();
            // The return value is fixed at true; no read result is inspected, so this override has
            // no false path.
            return true;
        }
    }
}
namespace MU.Data.Config
{
    /// <summary>
    /// Holds one row of the table named by TableName; reading consumes ten columns, of which
    /// q_remind_msg, q_pre_act and q_pre_effect are text indexes resolved through GetString and the
    /// rest are integers.
    /// </summary>
    public class CWarning : CfgBean
    {
        private int _q_id;
        private int _q_area_shape;
        private int _q_target;
        private int _q_size;
        private int _q_lifecycle;
        private int idx_q_remind_msg;
        private string _q_remind_msg;
        private int _q_warning_skill;
        private int _q_prepare_time;
        /// <summary>
        /// Shared and reassignable in the same way as CVip.TableName; each class declares its own
        /// static, so the classes do not share one value.
        /// </summary>
        public static string TableName = "q_warning";
        private int idx_q_pre_act;
        private string _q_pre_act;
        private int idx_q_pre_effect;
        private string _q_pre_effect;

        public int q_id
        {
            get
            {
                return this._q_id;
            }
            set
            {
                this._q_id = value;
            }
        }
        public int q_area_shape
        {
            get
            {
                return this._q_area_shape;
            }
            set
            {
                this._q_area_shape = value;
            }
        }
        public int q_target
        {
            get
            {
                return this._q_target;
            }
            set
            {
                this._q_target = value;
            }
        }
        public int q_size
        {
            get
            {
                return this._q_size;
            }
            set
            {
                this._q_size = value;
            }
        }
        public int q_lifecycle
        {
            get
            {
                return this._q_lifecycle;
            }
            set
            {
                this._q_lifecycle = value;
            }
        }
        public string q_remind_msg
        {
            get
            {
                // Returns the setter's string when one was assigned. Otherwise it looks up the
                // index read as the sixth value of the row through GetString.
                return (this._q_remind_msg == null) ? this.GetString(this.idx_q_remind_msg) : this._q_remind_msg;
            }
            set
            {
                this._q_remind_msg = value;
            }
        }
        public int q_warning_skill
        {
            get
            {
                return this._q_warning_skill;
            }
            set
            {
                this._q_warning_skill = value;
            }
        }
        public int q_prepare_time
        {
            get
            {
                return this._q_prepare_time;
            }
            set
            {
                this._q_prepare_time = value;
            }
        }
        public string q_pre_act
        {
            get
            {
                return (this._q_pre_act == null) ? this.GetString(this.idx_q_pre_act) : this._q_pre_act;
            }
            set
            {
                this._q_pre_act = value;
            }
        }
        public string q_pre_effect
        {
            get
            {
                return (this._q_pre_effect == null) ? this.GetString(this.idx_q_pre_effect) : this._q_pre_effect;
            }
            set
            {
                this._q_pre_effect = value;
            }
        }
        /// <summary>
        /// Reads one row positionally: five integers, one text index, two integers, then two text
        /// indexes. This order must mirror the data layout exactly, since nothing identifies a
        /// column by name.
        /// </summary>
        protected override bool reading()
        {
            this._q_id = base.readInt();
            this._q_area_shape = base.readInt();
            this._q_target = base.readInt();
            this._q_size = base.readInt();
            this._q_lifecycle = base.readInt();
            this.idx_q_remind_msg = base.ReadStringIdx();
            this._q_warning_skill = base.readInt();
            this._q_prepare_time = base.readInt();
            this.idx_q_pre_act = base.ReadStringIdx();
            this.idx_q_pre_effect = base.ReadStringIdx();
            // Constant true; none of the values read above is validated.
            return true;
        }
    }
}
namespace MU.Data.Config
{
    /// <summary>
    /// Holds one row of the table named by TableName; reading consumes five columns, and
    /// q_attribute is the only text column among them.
    /// </summary>
    public class CWingAttribute : CfgBean
    {
        /// <summary>
        /// First value of each row, read at the position where the other classes read q_id; this
        /// class has no q_id member, so code that expects one will not find it here.
        /// </summary>
        private int _compose_id;
        private int _q_quality;
        private int idx_q_attribute;
        private string _q_attribute;
        private int _q_max_damage_hit;
        private int _q_ignore_attack;
        public static string TableName = "q_wing_attribute";

        public int compose_id
        {
            get
            {
                return this._compose_id;
            }
            set
            {
                this._compose_id = value;
            }
        }
        public int q_quality
        {
            get
            {
                return this._q_quality;
            }
            set
            {
                this._q_quality = value;
            }
        }
        public string q_attribute
        {
            get
            {
                // Same setter-first, lookup-second pattern. CVip and CWingRefine also have a
                // q_attribute, but each class keeps its own index, so the three resolve
                // independently.
                return (this._q_attribute == null) ? this.GetString(this.idx_q_attribute) : this._q_attribute;
            }
            set
            {
                this._q_attribute = value;
            }
        }
        public int q_max_damage_hit
        {
            get
            {
                return this._q_max_damage_hit;
            }
            set
            {
                this._q_max_damage_hit = value;
            }
        }
        public int q_ignore_attack
        {
            get
            {
                return this._q_ignore_attack;
            }
            set
            {
                this._q_ignore_attack = value;
            }
        }
        /// <summary>
        /// Reads compose_id, q_quality, the q_attribute index, q_max_damage_hit and q_ignore_attack
        /// in that order; moving any one shifts every field after it.
        /// </summary>
        protected override bool reading()
        {
            this._compose_id = base.readInt();
            this._q_quality = base.readInt();
            // The third value of the row is a string index, not an integer; q_attribute resolves
            // it later through GetString.
            this.idx_q_attribute = base.ReadStringIdx();
            this._q_max_damage_hit = base.readInt();
            this._q_ignore_attack = base.readInt();
            return true;
        }
    }
}
namespace MU.Data.Config
{
    /// <summary>
    /// Holds one row of the table named by TableName; reading consumes nine columns: three
    /// integers, one text index, two integers, then three text indexes.
    /// </summary>
    public class CWingRefine : CfgBean
    {
        private int _q_id;
        private int _q_attack_max;
        private int _q_wing;
        /// <summary>
        /// q_consume is kept as text; the class never parses or splits it, and callers get the
        /// string exactly as GetString or the setter provides it.
        /// </summary>
        private int idx_q_consume;
        private string _q_consume;
        private int _q_attack_add_min;
        private int _q_attack_add_max;
        private int idx_q_add_injure;
        private string _q_add_injure;
        private int idx_q_hp;
        private string _q_hp;
        private int idx_q_attribute;
        private string _q_attribute;
        public static string TableName = "q_wing_refine";

        public int q_id
        {
            get
            {
                return this._q_id;
            }
            set
            {
                this._q_id = value;
            }
        }
        public int q_attack_max
        {
            get
            {
                return this._q_attack_max;
            }
            set
            {
                this._q_attack_max = value;
            }
        }
        public int q_wing
        {
            get
            {
                return this._q_wing;
            }
            set
            {
                this._q_wing = value;
            }
        }
        public string q_consume
        {
            get
            {
                return (this._q_consume == null) ? this.GetString(this.idx_q_consume) : this._q_consume;
            }
            set
            {
                this._q_consume = value;
            }
        }
        public int q_attack_add_min
        {
            get
            {
                return this._q_attack_add_min;
            }
            set
            {
                this._q_attack_add_min = value;
            }
        }
        public int q_attack_add_max
        {
            get
            {
                return this._q_attack_add_max;
            }
            set
            {
                this._q_attack_add_max = value;
            }
        }
        public string q_add_injure
        {
            get
            {
                // q_add_injure, q_hp and q_attribute are text columns returned without conversion;
                // any numeric reading of them is left to the caller.
                return (this._q_add_injure == null) ? this.GetString(this.idx_q_add_injure) : this._q_add_injure;
            }
            set
            {
                this._q_add_injure = value;
            }
        }
        public string q_hp
        {
            get
            {
                return (this._q_hp == null) ? this.GetString(this.idx_q_hp) : this._q_hp;
            }
            set
            {
                this._q_hp = value;
            }
        }
        public string q_attribute
        {
            get
            {
                return (this._q_attribute == null) ? this.GetString(this.idx_q_attribute) : this._q_attribute;
            }
            set
            {
                this._q_attribute = value;
            }
        }
        /// <summary>
        /// Fills the backing fields in row order. q_attack_add_min and q_attack_add_max are read as
        /// a consecutive pair between the q_consume and q_add_injure indexes, and moving either one
        /// shifts every column after it.
        /// </summary>
        protected override bool reading()
        {
            this._q_id = base.readInt();
            this._q_attack_max = base.readInt();
            this._q_wing = base.readInt();
            this.idx_q_consume = base.ReadStringIdx();
            this._q_attack_add_min = base.readInt();
            this._q_attack_add_max = base.readInt();
            this.idx_q_add_injure = base.ReadStringIdx();
            this.idx_q_hp = base.ReadStringIdx();
            this.idx_q_attribute = base.ReadStringIdx();
            // Constant true, as in the other readers; nothing read above is checked.
            return true;
        }
    }
}
namespace MU.Data.Config
{
    /// <summary>
    /// Holds one row of the table named by TableName; reading consumes nine values: the integer
    /// q_id, six text indexes, then the two integer price columns.
    /// </summary>
    public class CYunbuy : CfgBean
    {
        private int _q_id;
        private int idx_q_luckward;
        private string _q_luckward;
        private int idx_q_luck_num;
        private string _q_luck_num;
        private int idx_q_buyitem;
        private string _q_buyitem;
        private int idx_q_people_num;
        private string _q_people_num;
        private int idx_q_purchase_opentime;
        private string _q_purchase_opentime;
        private int idx_q_reward_time;
        private string _q_reward_time;
        private int _q_price;
        private int _q_price_show;
        /// <summary>
        /// Static and reassignable like the TableName fields of the other classes, and shared by
        /// all CYunbuy instances.
        /// </summary>
        public static string TableName = "q_yunbuy";
        public int q_id
        {
            get
            {
                return this._q_id;
            }
            set
            {
                this._q_id = value;
            }
        }
        public string q_luckward
        {
            get
            {
                return (this._q_luckward == null) ? this.GetString(this.idx_q_luckward) : this._q_luckward;
            }
            set
            {
                this._q_luckward = value;
            }
        }
        public string q_luck_num
        {
            get
            {
                return (this._q_luck_num == null) ? this.GetString(this.idx_q_luck_num) : this._q_luck_num;
            }
            set
            {
                this._q_luck_num = value;
            }
        }
        public string q_buyitem
        {
            get
            {
                return (this._q_buyitem == null) ? this.GetString(this.idx_q_buyitem) : this._q_buyitem;
            }
            set
            {
                this._q_buyitem = value;
            }
        }
        public string q_people_num
        {
            get
            {
                // q_people_num is served as text, not as an integer; comparing it with a count
                // requires the caller to parse it.
                return (this._q_people_num == null) ? this.GetString(this.idx_q_people_num) : this._q_people_num;
            }
            set
            {
                this._q_people_num = value;
            }
        }
        public string q_purchase_opentime
        {
            get
            {
                // Same lookup as the other text properties: the setter's value if non-null,
                // otherwise GetString(idx_q_purchase_opentime), with nothing cached between calls.
                return (this._q_purchase_opentime == null) ? this.GetString(this.idx_q_purchase_opentime) : this._q_purchase_opentime;
            }
            set
            {
                this._q_purchase_opentime = value;
            }
        }
        public string q_reward_time
        {
            get
            {
                return (this._q_reward_time == null) ? this.GetString(this.idx_q_reward_time) : this._q_reward_time;
            }
            set
            {
                this._q_reward_time = value;
            }
        }
        public int q_price
        {
            get
            {
                return this._q_price;
            }
            set
            {
                this._q_price = value;
            }
        }
        public int q_price_show
        {
            get
            {
                return this._q_price_show;
            }
            set
            {
                this._q_price_show = value;
            }
        }
        /// <summary>
        /// The six ReadStringIdx calls run back to back between q_id and the prices, so their order
        /// alone decides which index lands in which property.
        /// </summary>
        protected override bool reading()
        {
            this._q_id = base.readInt();
            // Second value of the row; like the other five indexes, it is resolved only when
            // q_luckward is read.
            this.idx_q_luckward = base.ReadStringIdx();
            this.idx_q_luck_num = base.ReadStringIdx();
            this.idx_q_buyitem = base.ReadStringIdx();
            this.idx_q_people_num = base.ReadStringIdx();
            this.idx_q_purchase_opentime = base.ReadStringIdx();
            this.idx_q_reward_time = base.ReadStringIdx();
            // The prices follow all text columns; q_price and q_price_show are two separate
            // integers, and nothing here relates one to the other.
            this._q_price = base.readInt();
            this._q_price_show = base.readInt();
            // Constant true; the row is accepted without any check of the price values or the
            // indexes.
            return true;
        }
    }
}
