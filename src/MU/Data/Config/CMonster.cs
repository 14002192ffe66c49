/*
 * Holds one row of the monster configuration table as typed fields, filled by the reading override
 * through read calls inherited from CfgBean. Numeric columns go straight into backing fields. Text
 * columns are stored only as an index from ReadStringIdx and become text when a property getter
 * runs, through GetString. Each setter writes a backing field that takes precedence over the
 * loaded value; for text columns, assigning null brings back the indexed lookup. The read calls
 * take no column name or position, so the order of calls in reading alone decides which value
 * lands in which field.
 */
namespace MU.Data.Config 
{
// Code Generator Generated Code (Do not modify by hand!)
	public class CMonster : CfgBean
	{
        /// <summary>
        /// Shared by every CMonster instance; as a plain public static field rather than a
        /// constant, an assignment anywhere changes it for all of them.
        /// </summary>
        public static string TableName = "q_monster";

		/// <summary>
		/// Like every numeric backing field here, _q_id holds 0 from construction until reading
		/// assigns it.
		/// </summary>
		private int _q_id;
		public int q_id 
		{
			get {return _q_id;}
			set {_q_id = value;}
		}

		/// <summary>
		/// Holds the index returned by ReadStringIdx, not the text itself; it stays 0 until reading
		/// runs, so a getter called before reading passes 0 to GetString.
		/// </summary>
		private int idx_q_name;
		private string _q_name;
		/// <summary>
		/// Worked case: before any assignment q_name returns GetString(idx_q_name); after q_name =
		/// "Orc" it returns "Orc" without calling GetString; after q_name = null it falls back to
		/// GetString(idx_q_name) again.
		/// </summary>
		public string q_name 
		{
			// The looked-up text is not cached, so while _q_name is null each get calls GetString
			// again.
			get {return _q_name == null ? GetString(idx_q_name) : _q_name;}
			set {_q_name = value;}
		}

		/// <summary>
		/// Uses the same index-plus-override pair as q_name; every text column in this class
		/// follows that pattern, and only the idx_ field is touched by reading.
		/// </summary>
		private int idx_q_monster_dropdesc;
		private string _q_monster_dropdesc;
		public string q_monster_dropdesc 
		{
			get {return _q_monster_dropdesc == null ? GetString(idx_q_monster_dropdesc) : _q_monster_dropdesc;}
			set {_q_monster_dropdesc = value;}
		}

		private int _q_isminimap;
		public int q_isminimap 
		{
			get {return _q_isminimap;}
			set {_q_isminimap = value;}
		}

		private int _q_monster_type;
		public int q_monster_type 
		{
			get {return _q_monster_type;}
			set {_q_monster_type = value;}
		}

		private int _q_evasive_style;
		public int q_evasive_style 
		{
			get {return _q_evasive_style;}
			set {_q_evasive_style = value;}
		}

		private int _q_ai_level;
		public int q_ai_level 
		{
			get {return _q_ai_level;}
			set {_q_ai_level = value;}
		}

		private int idx_q_ai_condition;
		private string _q_ai_condition;
		public string q_ai_condition 
		{
			get {return _q_ai_condition == null ? GetString(idx_q_ai_condition) : _q_ai_condition;}
			set {_q_ai_condition = value;}
		}

		private int _q_gethit_type;
		public int q_gethit_type 
		{
			get {return _q_gethit_type;}
			set {_q_gethit_type = value;}
		}

		private int idx_q_sculpt_resid;
		private string _q_sculpt_resid;
		public string q_sculpt_resid 
		{
			get {return _q_sculpt_resid == null ? GetString(idx_q_sculpt_resid) : _q_sculpt_resid;}
			set {_q_sculpt_resid = value;}
		}

		private int _q_sculpt_zoom;
		public int q_sculpt_zoom 
		{
			get {return _q_sculpt_zoom;}
			set {_q_sculpt_zoom = value;}
		}

		private int idx_q_head_resid;
		private string _q_head_resid;
		public string q_head_resid 
		{
			get {return _q_head_resid == null ? GetString(idx_q_head_resid) : _q_head_resid;}
			set {_q_head_resid = value;}
		}

		private int _q_tosay_timeinterval;
		public int q_tosay_timeinterval 
		{
			get {return _q_tosay_timeinterval;}
			set {_q_tosay_timeinterval = value;}
		}

		private int idx_q_say_condition;
		private string _q_say_condition;
		public string q_say_condition 
		{
			get {return _q_say_condition == null ? GetString(idx_q_say_condition) : _q_say_condition;}
			set {_q_say_condition = value;}
		}

		/// <summary>
		/// Setters such as this one change only the in-memory value; nothing in this class writes a
		/// changed value back to the table.
		/// </summary>
		private int _q_grade;
		public int q_grade 
		{
			get {return _q_grade;}
			set {_q_grade = value;}
		}

		/// <summary>
		/// The field type and its read call must match. _q_maxhp is a long and is filled by
		/// readLong in reading, while all but two numeric fields use readInt.
		/// </summary>
		private long _q_maxhp;
		public long q_maxhp 
		{
			get {return _q_maxhp;}
			set {_q_maxhp = value;}
		}

		private int _q_boss_blood;
		public int q_boss_blood 
		{
			get {return _q_boss_blood;}
			set {_q_boss_blood = value;}
		}

		private int _q_maxmp;
		public int q_maxmp 
		{
			get {return _q_maxmp;}
			set {_q_maxmp = value;}
		}

		private int _q_maxsp;
		public int q_maxsp 
		{
			get {return _q_maxsp;}
			set {_q_maxsp = value;}
		}

		private int _q_attack;
		public int q_attack 
		{
			get {return _q_attack;}
			set {_q_attack = value;}
		}

		/// <summary>
		/// The three element defence values are separate int columns read back to back in reading,
		/// ice first, then bolt, then bane.
		/// </summary>
		private int _q_element_defence_ice;
		public int q_element_defence_ice 
		{
			get {return _q_element_defence_ice;}
			set {_q_element_defence_ice = value;}
		}

		private int _q_element_defence_bolt;
		public int q_element_defence_bolt 
		{
			get {return _q_element_defence_bolt;}
			set {_q_element_defence_bolt = value;}
		}

		private int _q_element_defence_bane;
		public int q_element_defence_bane 
		{
			get {return _q_element_defence_bane;}
			set {_q_element_defence_bane = value;}
		}

		private int _q_ignore_damage;
		public int q_ignore_damage 
		{
			get {return _q_ignore_damage;}
			set {_q_ignore_damage = value;}
		}

		private int _q_equip_attack;
		public int q_equip_attack 
		{
			get {return _q_equip_attack;}
			set {_q_equip_attack = value;}
		}

		private int _q_defense;
		public int q_defense 
		{
			get {return _q_defense;}
			set {_q_defense = value;}
		}

		private int _q_equip_defense;
		public int q_equip_defense 
		{
			get {return _q_equip_defense;}
			set {_q_equip_defense = value;}
		}

		private int _q_crt;
		public int q_crt 
		{
			get {return _q_crt;}
			set {_q_crt = value;}
		}

		private int _q_dodge;
		public int q_dodge 
		{
			get {return _q_dodge;}
			set {_q_dodge = value;}
		}

		private int _q_attack_speed;
		public int q_attack_speed 
		{
			get {return _q_attack_speed;}
			set {_q_attack_speed = value;}
		}

		private int _q_speed;
		public int q_speed 
		{
			get {return _q_speed;}
			set {_q_speed = value;}
		}

		private int _q_luck;
		public int q_luck 
		{
			get {return _q_luck;}
			set {_q_luck = value;}
		}

		private int _q_variation;
		public int q_variation 
		{
			get {return _q_variation;}
			set {_q_variation = value;}
		}

		private int _q_eyeshot;
		public int q_eyeshot 
		{
			get {return _q_eyeshot;}
			set {_q_eyeshot = value;}
		}

		private int _q_patrol;
		public int q_patrol 
		{
			get {return _q_patrol;}
			set {_q_patrol = value;}
		}

		private int _q_patrol_time;
		public int q_patrol_time 
		{
			get {return _q_patrol_time;}
			set {_q_patrol_time = value;}
		}

		private int _q_patrol_pro;
		public int q_patrol_pro 
		{
			get {return _q_patrol_pro;}
			set {_q_patrol_pro = value;}
		}

		private int _q_pursuit;
		public int q_pursuit 
		{
			get {return _q_pursuit;}
			set {_q_pursuit = value;}
		}

		/// <summary>
		/// Held as text through a string index, unlike q_special_skill just below, which is a plain
		/// int column.
		/// </summary>
		private int idx_q_default_skill;
		private string _q_default_skill;
		public string q_default_skill 
		{
			get {return _q_default_skill == null ? GetString(idx_q_default_skill) : _q_default_skill;}
			set {_q_default_skill = value;}
		}

		private int _q_special_skill;
		public int q_special_skill 
		{
			get {return _q_special_skill;}
			set {_q_special_skill = value;}
		}

		private int _q_fixed_hurt;
		public int q_fixed_hurt 
		{
			get {return _q_fixed_hurt;}
			set {_q_fixed_hurt = value;}
		}

		/// <summary>
		/// q_fiexd_value keeps its spelling as declared. Renaming the property changes its name for
		/// every caller, but leaves the read order in reading untouched.
		/// </summary>
		private int _q_fiexd_value;
		public int q_fiexd_value 
		{
			get {return _q_fiexd_value;}
			set {_q_fiexd_value = value;}
		}

		/// <summary>
		/// _q_carry_exp is the second and last long field, read with readLong between
		/// _q_fiexd_value and _q_ranknum.
		/// </summary>
		private long _q_carry_exp;
		public long q_carry_exp 
		{
			get {return _q_carry_exp;}
			set {_q_carry_exp = value;}
		}

		private int _q_ranknum;
		public int q_ranknum 
		{
			get {return _q_ranknum;}
			set {_q_ranknum = value;}
		}

		private int _q_extra_ranknum;
		public int q_extra_ranknum 
		{
			get {return _q_extra_ranknum;}
			set {_q_extra_ranknum = value;}
		}

		private int _q_isexclude;
		public int q_isexclude 
		{
			get {return _q_isexclude;}
			set {_q_isexclude = value;}
		}

		/// <summary>
		/// q_intensify_prob and q_addition_prob come back as raw text from the getter; nothing in
		/// this class parses them into numbers.
		/// </summary>
		private int idx_q_intensify_prob;
		private string _q_intensify_prob;
		public string q_intensify_prob 
		{
			get {return _q_intensify_prob == null ? GetString(idx_q_intensify_prob) : _q_intensify_prob;}
			set {_q_intensify_prob = value;}
		}

		private int idx_q_addition_prob;
		private string _q_addition_prob;
		public string q_addition_prob 
		{
			get {return _q_addition_prob == null ? GetString(idx_q_addition_prob) : _q_addition_prob;}
			set {_q_addition_prob = value;}
		}

		private int _q_refreshtime;
		public int q_refreshtime 
		{
			get {return _q_refreshtime;}
			set {_q_refreshtime = value;}
		}

		private int _q_revive_time;
		public int q_revive_time 
		{
			get {return _q_revive_time;}
			set {_q_revive_time = value;}
		}

		private int _q_script_id;
		public int q_script_id 
		{
			get {return _q_script_id;}
			set {_q_script_id = value;}
		}

		private int _q_hit;
		public int q_hit 
		{
			get {return _q_hit;}
			set {_q_hit = value;}
		}

		private int _q_weight;
		public int q_weight 
		{
			get {return _q_weight;}
			set {_q_weight = value;}
		}

		/// <summary>
		/// q_attack_sound, q_sound and q_die_sound are text columns, whereas q_birth_sound and
		/// q_death_sound further down are ints, so the two sound groups are filled by different
		/// read calls.
		/// </summary>
		private int idx_q_attack_sound;
		private string _q_attack_sound;
		public string q_attack_sound 
		{
			get {return _q_attack_sound == null ? GetString(idx_q_attack_sound) : _q_attack_sound;}
			set {_q_attack_sound = value;}
		}

		private int idx_q_sound;
		private string _q_sound;
		public string q_sound 
		{
			get {return _q_sound == null ? GetString(idx_q_sound) : _q_sound;}
			set {_q_sound = value;}
		}

		private int idx_q_die_sound;
		private string _q_die_sound;
		public string q_die_sound 
		{
			get {return _q_die_sound == null ? GetString(idx_q_die_sound) : _q_die_sound;}
			set {_q_die_sound = value;}
		}

		private int _q_fixed_add;
		public int q_fixed_add 
		{
			get {return _q_fixed_add;}
			set {_q_fixed_add = value;}
		}

		private int _q_money_isexclude;
		public int q_money_isexclude 
		{
			get {return _q_money_isexclude;}
			set {_q_money_isexclude = value;}
		}

		private int _q_drop_isexclude;
		public int q_drop_isexclude 
		{
			get {return _q_drop_isexclude;}
			set {_q_drop_isexclude = value;}
		}

		private int _q_hour;
		public int q_hour 
		{
			get {return _q_hour;}
			set {_q_hour = value;}
		}

		private int _q_max_num;
		public int q_max_num 
		{
			get {return _q_max_num;}
			set {_q_max_num = value;}
		}

		private int _q_group_id;
		public int q_group_id 
		{
			get {return _q_group_id;}
			set {_q_group_id = value;}
		}

		private int _q_isleader;
		public int q_isleader 
		{
			get {return _q_isleader;}
			set {_q_isleader = value;}
		}

		private int _q_shield_exp;
		public int q_shield_exp 
		{
			get {return _q_shield_exp;}
			set {_q_shield_exp = value;}
		}

		private int _q_back_distance;
		public int q_back_distance 
		{
			get {return _q_back_distance;}
			set {_q_back_distance = value;}
		}

		private int _q_back_time;
		public int q_back_time 
		{
			get {return _q_back_time;}
			set {_q_back_time = value;}
		}

		/// <summary>
		/// An int, unlike the three text sound columns above, and read with readInt.
		/// </summary>
		private int _q_birth_sound;
		public int q_birth_sound 
		{
			get {return _q_birth_sound;}
			set {_q_birth_sound = value;}
		}

		private int _q_birth_skill;
		public int q_birth_skill 
		{
			get {return _q_birth_skill;}
			set {_q_birth_skill = value;}
		}

		private int _q_idle_time;
		public int q_idle_time 
		{
			get {return _q_idle_time;}
			set {_q_idle_time = value;}
		}

		private int _q_death_sound;
		public int q_death_sound 
		{
			get {return _q_death_sound;}
			set {_q_death_sound = value;}
		}

		/// <summary>
		/// Returned as a single text value; any split into separate resist entries happens outside
		/// this class.
		/// </summary>
		private int idx_q_buff_resist;
		private string _q_buff_resist;
		public string q_buff_resist 
		{
			get {return _q_buff_resist == null ? GetString(idx_q_buff_resist) : _q_buff_resist;}
			set {_q_buff_resist = value;}
		}

		private int _q_personal_dropprob_control;
		public int q_personal_dropprob_control 
		{
			get {return _q_personal_dropprob_control;}
			set {_q_personal_dropprob_control = value;}
		}

		private int _q_is_condition;
		public int q_is_condition 
		{
			get {return _q_is_condition;}
			set {_q_is_condition = value;}
		}

		private int _q_monster_area;
		public int q_monster_area 
		{
			get {return _q_monster_area;}
			set {_q_monster_area = value;}
		}

		private int _q_special_effect;
		public int q_special_effect 
		{
			get {return _q_special_effect;}
			set {_q_special_effect = value;}
		}

		/// <summary>
		/// q_special_value is text while q_special_effect just above is an int. Each is read with
		/// the call matching its own type.
		/// </summary>
		private int idx_q_special_value;
		private string _q_special_value;
		public string q_special_value 
		{
			get {return _q_special_value == null ? GetString(idx_q_special_value) : _q_special_value;}
			set {_q_special_value = value;}
		}

		private int _q_purge_resistance;
		public int q_purge_resistance 
		{
			get {return _q_purge_resistance;}
			set {_q_purge_resistance = value;}
		}

		private int _q_speak;
		public int q_speak 
		{
			get {return _q_speak;}
			set {_q_speak = value;}
		}

		private int _q_hp_warning;
		public int q_hp_warning 
		{
			get {return _q_hp_warning;}
			set {_q_hp_warning = value;}
		}

		private int _q_drop_limit;
		public int q_drop_limit 
		{
			get {return _q_drop_limit;}
			set {_q_drop_limit = value;}
		}

		private int _q_tx_proportion;
		public int q_tx_proportion 
		{
			get {return _q_tx_proportion;}
			set {_q_tx_proportion = value;}
		}

		private int _q_boss_tired;
		public int q_boss_tired 
		{
			get {return _q_boss_tired;}
			set {_q_boss_tired = value;}
		}

		private int _q_goback;
		public int q_goback 
		{
			get {return _q_goback;}
			set {_q_goback = value;}
		}

		private int _q_rage;
		public int q_rage 
		{
			get {return _q_rage;}
			set {_q_rage = value;}
		}

		/// <summary>
		/// Another text column. Its index is read between _q_rage and _q_activities.
		/// </summary>
		private int idx_q_damage_ranking;
		private string _q_damage_ranking;
		public string q_damage_ranking 
		{
			get {return _q_damage_ranking == null ? GetString(idx_q_damage_ranking) : _q_damage_ranking;}
			set {_q_damage_ranking = value;}
		}

		private int _q_activities;
		public int q_activities 
		{
			get {return _q_activities;}
			set {_q_activities = value;}
		}

		private int _q_camp;
		public int q_camp 
		{
			get {return _q_camp;}
			set {_q_camp = value;}
		}

		/// <summary>
		/// q_belmeza_1 to q_belmeza_3 and q_def_1 to q_def_3 are six separate columns, not an array. Each
		/// is read individually and in this order.
		/// </summary>
		private int _q_belmeza_1;
		public int q_belmeza_1 
		{
			get {return _q_belmeza_1;}
			set {_q_belmeza_1 = value;}
		}

		private int _q_belmeza_2;
		public int q_belmeza_2 
		{
			get {return _q_belmeza_2;}
			set {_q_belmeza_2 = value;}
		}

		private int _q_belmeza_3;
		public int q_belmeza_3 
		{
			get {return _q_belmeza_3;}
			set {_q_belmeza_3 = value;}
		}

		private int _q_def_1;
		public int q_def_1 
		{
			get {return _q_def_1;}
			set {_q_def_1 = value;}
		}

		private int _q_def_2;
		public int q_def_2 
		{
			get {return _q_def_2;}
			set {_q_def_2 = value;}
		}

		private int _q_def_3;
		public int q_def_3 
		{
			get {return _q_def_3;}
			set {_q_def_3 = value;}
		}

		private int _q_special;
		public int q_special 
		{
			get {return _q_special;}
			set {_q_special = value;}
		}

		/// <summary>
		/// _q_honorPoint is the last field read; a column appended to the table needs its read call
		/// after this one.
		/// </summary>
		private int _q_honorPoint;
		public int q_honorPoint 
		{
			get {return _q_honorPoint;}
			set {_q_honorPoint = value;}
		}


		/// <summary>
		/// Fills every backing field from the current record in declaration order, using readInt,
		/// readLong or ReadStringIdx to match each field's type. It writes the idx_ fields and
		/// never the text override fields. A string assigned through a setter, before or after
		/// reading, therefore still wins over the index that was just read.
		/// </summary>
		protected override bool reading()
		{
			// The first column. Inserting, removing or reordering any call below shifts every
			// later field onto another column's value.
			_q_id = readInt();

			// Only the index is kept here; the text is fetched later by the q_name getter.
			idx_q_name = ReadStringIdx();

			idx_q_monster_dropdesc = ReadStringIdx();

			_q_isminimap = readInt();

			_q_monster_type = readInt();

			_q_evasive_style = readInt();

			_q_ai_level = readInt();

			idx_q_ai_condition = ReadStringIdx();

			_q_gethit_type = readInt();

			idx_q_sculpt_resid = ReadStringIdx();

			_q_sculpt_zoom = readInt();

			idx_q_head_resid = ReadStringIdx();

			_q_tosay_timeinterval = readInt();

			idx_q_say_condition = ReadStringIdx();

			_q_grade = readInt();

			// This must stay readLong to match the long _q_maxhp; the read width is chosen by the
			// call, not by the field.
			_q_maxhp = readLong();

			_q_boss_blood = readInt();

			_q_maxmp = readInt();

			_q_maxsp = readInt();

			_q_attack = readInt();

			_q_element_defence_ice = readInt();

			_q_element_defence_bolt = readInt();

			_q_element_defence_bane = readInt();

			_q_ignore_damage = readInt();

			_q_equip_attack = readInt();

			_q_defense = readInt();

			_q_equip_defense = readInt();

			_q_crt = readInt();

			_q_dodge = readInt();

			_q_attack_speed = readInt();

			_q_speed = readInt();

			_q_luck = readInt();

			_q_variation = readInt();

			_q_eyeshot = readInt();

			_q_patrol = readInt();

			_q_patrol_time = readInt();

			_q_patrol_pro = readInt();

			_q_pursuit = readInt();

			idx_q_default_skill = ReadStringIdx();

			_q_special_skill = readInt();

			_q_fixed_hurt = readInt();

			_q_fiexd_value = readInt();

			// The second readLong; every other numeric call in this method is readInt.
			_q_carry_exp = readLong();

			_q_ranknum = readInt();

			_q_extra_ranknum = readInt();

			_q_isexclude = readInt();

			idx_q_intensify_prob = ReadStringIdx();

			idx_q_addition_prob = ReadStringIdx();

			_q_refreshtime = readInt();

			_q_revive_time = readInt();

			_q_script_id = readInt();

			_q_hit = readInt();

			_q_weight = readInt();

			idx_q_attack_sound = ReadStringIdx();

			idx_q_sound = ReadStringIdx();

			idx_q_die_sound = ReadStringIdx();

			_q_fixed_add = readInt();

			_q_money_isexclude = readInt();

			_q_drop_isexclude = readInt();

			_q_hour = readInt();

			_q_max_num = readInt();

			_q_group_id = readInt();

			_q_isleader = readInt();

			_q_shield_exp = readInt();

			_q_back_distance = readInt();

			_q_back_time = readInt();

			_q_birth_sound = readInt();

			_q_birth_skill = readInt();

			_q_idle_time = readInt();

			_q_death_sound = readInt();

			idx_q_buff_resist = ReadStringIdx();

			_q_personal_dropprob_control = readInt();

			_q_is_condition = readInt();

			_q_monster_area = readInt();

			_q_special_effect = readInt();

			idx_q_special_value = ReadStringIdx();

			_q_purge_resistance = readInt();

			_q_speak = readInt();

			_q_hp_warning = readInt();

			_q_drop_limit = readInt();

			_q_tx_proportion = readInt();

			_q_boss_tired = readInt();

			_q_goback = readInt();

			_q_rage = readInt();

			idx_q_damage_ranking = ReadStringIdx();

			_q_activities = readInt();

			_q_camp = readInt();

			_q_belmeza_1 = readInt();

			_q_belmeza_2 = readInt();

			_q_belmeza_3 = readInt();

			_q_def_1 = readInt();

			_q_def_2 = readInt();

			_q_def_3 = readInt();

			_q_special = readInt();

			// The last read; appended columns are read after this line.
			_q_honorPoint = readInt();
			// True is returned on every path, with no check of the values read.
			return true;
		}
	}
}
