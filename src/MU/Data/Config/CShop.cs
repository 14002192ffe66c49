/*
 * Holds one row of the q_shop configuration table as typed fields. The reading() override, a
 * CfgBean hook, fills the fields by calling readInt() and ReadStringIdx() in a fixed sequence, and
 * that sequence is the row layout. Integer columns are stored directly. Each text column is stored
 * only as an index and is resolved through GetString when its property is read. Every property
 * also has a setter, and for text columns a non-null assigned value takes precedence over the
 * indexed lookup.
 */
using System;

namespace MU.Data.Config
{
    public class CShop : CfgBean
    {
		/// <summary>
		/// Static and not readonly, so one value is shared by every instance and any code can
		/// reassign it.
		/// </summary>
		public static string TableName = "q_shop";
        int _q_id;
        int _q_shop_type;
        int _q_model_id;
        /// <summary>
        /// Each idx_ field pairs with the string field after it: the idx_ value comes from the row
        /// data, while the string field stays null unless a setter assigns it, and that null is
        /// what sends the getter to GetString.
        /// </summary>
        int idx_q_shop_name;
        String _q_shop_name;
        int _q_npc;
        int _q_sell;
        int idx_q_item_name;
        String _q_item_name;
        int _q_strengthen;
        int _q_extra_attribute;
        int idx_q_append;
        String _q_append;
        int _q_max_damage_hit;
        int _q_buy_bind;
        int _q_money_type;
        int _q_coin;
        int _q_gold;
        int _q_bindgold;
        int _q_rmb;
        int _q_souldiamond;
        int _q_contribution;
        int _q_show_coin;
        int _q_show_gold;
        int _q_show_bindgold;
        int _q_rmb_show;
        int _q_integral;
        int _q_hot;
        int _q_sale_rate;
        int _q_show_min_level;
        int _q_show_max_level;
        int _q_index;
        int idx_q_time_control;
        String _q_time_control;
        int idx_q_service_area;
        String _q_service_area;
        int _q_all_shop_limit;
        int _q_shop_limit;
        int idx_q_world_level;
        String _q_world_level;
        int idx_q_vip_num;
        String _q_vip_num;
        int _q_chest_switch;
        int _q_first_charge;

        /// <summary>
        /// Integer properties pass straight through to fields set by reading(); before reading()
        /// runs they return 0, the field default.
        /// </summary>
        public int q_id { get { return _q_id; } set { _q_id = value; } }
        public int q_shop_type { get { return _q_shop_type; } set { _q_shop_type = value; } }
        public int q_model_id { get { return _q_model_id; } set { _q_model_id = value; } }
        /// <summary>
        /// While _q_shop_name is null, the getter calls GetString(idx_q_shop_name) on every read
        /// and does not cache the result; assigning a string overrides the lookup, and assigning
        /// null restores it.
        /// </summary>
        public string q_shop_name { get { return _q_shop_name == null ? GetString(idx_q_shop_name) : _q_shop_name; } set { _q_shop_name = value; } }
        public int q_npc { get { return _q_npc; } set { _q_npc = value; } }
        public int q_sell { get { return _q_sell; } set { _q_sell = value; } }
        public string q_item_name { get { return _q_item_name == null ? GetString(idx_q_item_name) : _q_item_name; } set { _q_item_name = value; } }
        public int q_strengthen { get { return _q_strengthen; } set { _q_strengthen = value; } }
        public int q_extra_attribute { get { return _q_extra_attribute; } set { _q_extra_attribute = value; } }
        public string q_append { get { return _q_append == null ? GetString(idx_q_append) : _q_append; } set { _q_append = value; } }
        public int q_max_damage_hit { get { return _q_max_damage_hit; } set { _q_max_damage_hit = value; } }
        public int q_buy_bind { get { return _q_buy_bind; } set { _q_buy_bind = value; } }
        public int q_money_type { get { return _q_money_type; } set { _q_money_type = value; } }
        public int q_coin { get { return _q_coin; } set { _q_coin = value; } }
        public int q_gold { get { return _q_gold; } set { _q_gold = value; } }
        public int q_bindgold { get { return _q_bindgold; } set { _q_bindgold = value; } }
        public int q_rmb { get { return _q_rmb; } set { _q_rmb = value; } }
        public int q_souldiamond { get { return _q_souldiamond; } set { _q_souldiamond = value; } }
        public int q_contribution { get { return _q_contribution; } set { _q_contribution = value; } }
        public int q_show_coin { get { return _q_show_coin; } set { _q_show_coin = value; } }
        public int q_show_gold { get { return _q_show_gold; } set { _q_show_gold = value; } }
        public int q_show_bindgold { get { return _q_show_bindgold; } set { _q_show_bindgold = value; } }
        public int q_rmb_show { get { return _q_rmb_show; } set { _q_rmb_show = value; } }
        public int q_integral { get { return _q_integral; } set { _q_integral = value; } }
        public int q_hot { get { return _q_hot; } set { _q_hot = value; } }
        public int q_sale_rate { get { return _q_sale_rate; } set { _q_sale_rate = value; } }
        public int q_show_min_level { get { return _q_show_min_level; } set { _q_show_min_level = value; } }
        public int q_show_max_level { get { return _q_show_max_level; } set { _q_show_max_level = value; } }
        public int q_index { get { return _q_index; } set { _q_index = value; } }
        /// <summary>
        /// Like the other text columns, q_time_control and q_service_area come back as raw text,
        /// and nothing here parses them.
        /// </summary>
        public string q_time_control { get { return _q_time_control == null ? GetString(idx_q_time_control) : _q_time_control; } set { _q_time_control = value; } }
        public string q_service_area { get { return _q_service_area == null ? GetString(idx_q_service_area) : _q_service_area; } set { _q_service_area = value; } }
        public int q_all_shop_limit { get { return _q_all_shop_limit; } set { _q_all_shop_limit = value; } }
        public int q_shop_limit { get { return _q_shop_limit; } set { _q_shop_limit = value; } }
        public string q_world_level { get { return _q_world_level == null ? GetString(idx_q_world_level) : _q_world_level; } set { _q_world_level = value; } }
        public string q_vip_num { get { return _q_vip_num == null ? GetString(idx_q_vip_num) : _q_vip_num; } set { _q_vip_num = value; } }
        public int q_chest_switch { get { return _q_chest_switch; } set { _q_chest_switch = value; } }
        public int q_first_charge { get { return _q_first_charge; } set { _q_first_charge = value; } }

        /// <summary>
        /// Each read call takes the next value of the row, so the order of calls must match the
        /// column order of the source data; swapping two lines or inserting a read shifts every
        /// later field into the wrong member.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_shop_type = readInt();
            _q_model_id = readInt();
            // Only the index is captured here; the text itself is fetched later by the q_shop_name
            // getter.
            idx_q_shop_name = ReadStringIdx();
            _q_npc = readInt();
            _q_sell = readInt();
            idx_q_item_name = ReadStringIdx();
            _q_strengthen = readInt();
            _q_extra_attribute = readInt();
            idx_q_append = ReadStringIdx();
            _q_max_damage_hit = readInt();
            _q_buy_bind = readInt();
            _q_money_type = readInt();
            _q_coin = readInt();
            _q_gold = readInt();
            _q_bindgold = readInt();
            _q_rmb = readInt();
            _q_souldiamond = readInt();
            _q_contribution = readInt();
            _q_show_coin = readInt();
            _q_show_gold = readInt();
            _q_show_bindgold = readInt();
            _q_rmb_show = readInt();
            _q_integral = readInt();
            _q_hot = readInt();
            _q_sale_rate = readInt();
            _q_show_min_level = readInt();
            _q_show_max_level = readInt();
            _q_index = readInt();
            // Two string indices sit between integer columns here, and reading either with
            // readInt() instead would misalign the rest of the row.
            idx_q_time_control = ReadStringIdx();
            idx_q_service_area = ReadStringIdx();
            _q_all_shop_limit = readInt();
            _q_shop_limit = readInt();
            // q_world_level and q_vip_num are also read as string indices, not integers, so their
            // properties yield text.
            idx_q_world_level = ReadStringIdx();
            idx_q_vip_num = ReadStringIdx();
            _q_chest_switch = readInt();
            _q_first_charge = readInt();
            // Always returns true; this override never signals a failed read by itself.
            return true;
        }
    }
}
