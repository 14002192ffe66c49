//this is auto create by excel

namespace MU.Data.Config
{
//技能数据表
public class CSkillModel : CfgBean
{
    /// <summary>
    /// Leaves every field at its default (zero integers, null strings, zero indices). The instance
    /// holds table data only after reading() has filled it, so property reads before that see
    /// default values. String getters before that call GetString with the default index.
    /// </summary>
    public CSkillModel()
    {
    }
	/// <summary>
	/// Static, so it is shared by every CSkillModel instance. It is not readonly, so an assignment
	/// anywhere changes the table name every caller sees.
	/// </summary>
	public static string TableName = "q_skill_model";
	
	/// <summary>
	/// Holds the position returned by ReadStringIdx for this column, not the text itself. The text
	/// is fetched through GetString each time the property is read while the override field below
	/// is null.
	/// </summary>
	int idx_q_skillID_q_grade;
	/// <summary>
	/// Override slot for the column text. It stays null after reading() and becomes non-null only
	/// when the setter assigns a value.
	/// </summary>
	private string _q_skillID_q_grade;
	public string q_skillID_q_grade
	{
		// Example: if reading() stored 5 in idx_q_skillID_q_grade and nothing was assigned, the
		// getter returns GetString(5). After q_skillID_q_grade = "a", it returns "a" without
		// calling GetString. Every string property in these classes follows this same pattern.
		get { return _q_skillID_q_grade == null? GetString(idx_q_skillID_q_grade) : _q_skillID_q_grade; }
		// Assigning null brings back the table lookup. Any non-null value, even an empty one,
		// shadows the table string on later reads because only null triggers the fallback.
		set { _q_skillID_q_grade = value; }
	}
	
	/// <summary>
	/// Integer columns have no index field. reading() writes the value straight into the backing
	/// field, so the getter just returns it, and a setter overwrites the loaded value for good.
	/// </summary>
	private int _q_skillID;
	public int q_skillID
	{
		get { return _q_skillID;  }
		set { _q_skillID = value; }
	}
	
	private int _q_study_needgrade;
	public int q_study_needgrade
	{
		get { return _q_study_needgrade;  }
		set { _q_study_needgrade = value; }
	}
	
	private int _q_skill_change;
	public int q_skill_change
	{
		get { return _q_skill_change;  }
		set { _q_skill_change = value; }
	}
	
	int idx_q_skillName;
	private string _q_skillName;
	public string q_skillName
	{
		// As with every lazily resolved column, the name is looked up again on each read until a
		// value is assigned. Reading q_skillName repeatedly in a loop therefore makes one
		// GetString call per read.
		get { return _q_skillName == null? GetString(idx_q_skillName) : _q_skillName; }
		set { _q_skillName = value; }
	}
	
	int idx_q_desc;
	private string _q_desc;
	public string q_desc
	{
		get { return _q_desc == null? GetString(idx_q_desc) : _q_desc; }
		set { _q_desc = value; }
	}
	
	int idx_q_tips;
	private string _q_tips;
	public string q_tips
	{
		get { return _q_tips == null? GetString(idx_q_tips) : _q_tips; }
		set { _q_tips = value; }
	}
	
	private int _q_pointtype;
	public int q_pointtype
	{
		get { return _q_pointtype;  }
		set { _q_pointtype = value; }
	}
	
	private int _q_skill_user;
	public int q_skill_user
	{
		get { return _q_skill_user;  }
		set { _q_skill_user = value; }
	}
	
	private int _q_trigger_type;
	public int q_trigger_type
	{
		get { return _q_trigger_type;  }
		set { _q_trigger_type = value; }
	}
	
	private int _q_range_limit;
	public int q_range_limit
	{
		get { return _q_range_limit;  }
		set { _q_range_limit = value; }
	}
	
	private int _q_target;
	public int q_target
	{
		get { return _q_target;  }
		set { _q_target = value; }
	}
	
	private int _q_area_shape;
	public int q_area_shape
	{
		get { return _q_area_shape;  }
		set { _q_area_shape = value; }
	}
	
	private int _q_area_target;
	public int q_area_target
	{
		get { return _q_area_target;  }
		set { _q_area_target = value; }
	}
	
	private int _q_area_length;
	public int q_area_length
	{
		get { return _q_area_length;  }
		set { _q_area_length = value; }
	}
	
	private int _q_area_width;
	public int q_area_width
	{
		get { return _q_area_width;  }
		set { _q_area_width = value; }
	}
	
	private int _q_sector_start;
	public int q_sector_start
	{
		get { return _q_sector_start;  }
		set { _q_sector_start = value; }
	}
	
	private int _q_sector_radius;
	public int q_sector_radius
	{
		get { return _q_sector_radius;  }
		set { _q_sector_radius = value; }
	}
	
	private int _q_circular_radius;
	public int q_circular_radius
	{
		get { return _q_circular_radius;  }
		set { _q_circular_radius = value; }
	}
	
	private int _q_target_max;
	public int q_target_max
	{
		get { return _q_target_max;  }
		set { _q_target_max = value; }
	}
	
	private int _q_shortcut;
	public int q_shortcut
	{
		get { return _q_shortcut;  }
		set { _q_shortcut = value; }
	}
	
	private int _q_default_enable;
	public int q_default_enable
	{
		get { return _q_default_enable;  }
		set { _q_default_enable = value; }
	}
	
	private int _q_cd;
	public int q_cd
	{
		get { return _q_cd;  }
		set { _q_cd = value; }
	}
	
	private int _q_public_cd;
	public int q_public_cd
	{
		get { return _q_public_cd;  }
		set { _q_public_cd = value; }
	}
	
	private int _q_public_cd_level;
	public int q_public_cd_level
	{
		get { return _q_public_cd_level;  }
		set { _q_public_cd_level = value; }
	}
	
	private int _q_trigger_figth_hurt;
	public int q_trigger_figth_hurt
	{
		get { return _q_trigger_figth_hurt;  }
		set { _q_trigger_figth_hurt = value; }
	}
	
	private int _q_need_mp;
	public int q_need_mp
	{
		get { return _q_need_mp;  }
		set { _q_need_mp = value; }
	}
	
	private int _q_skill_attack;
	public int q_skill_attack
	{
		get { return _q_skill_attack;  }
		set { _q_skill_attack = value; }
	}
	
	private int _q_attack_addition;
	public int q_attack_addition
	{
		get { return _q_attack_addition;  }
		set { _q_attack_addition = value; }
	}
	
	/// <summary>
	/// q_passive_buff and q_attack_id are string columns, so any list or identifier they hold
	/// reaches callers as raw text. Nothing in this class splits or converts it.
	/// </summary>
	int idx_q_passive_buff;
	private string _q_passive_buff;
	public string q_passive_buff
	{
		get { return _q_passive_buff == null? GetString(idx_q_passive_buff) : _q_passive_buff; }
		set { _q_passive_buff = value; }
	}
	
	int idx_q_attack_id;
	private string _q_attack_id;
	public string q_attack_id
	{
		get { return _q_attack_id == null? GetString(idx_q_attack_id) : _q_attack_id; }
		set { _q_attack_id = value; }
	}
	
	/// <summary>
	/// The three keyframe integers and q_delay_time are loaded together after the two string
	/// columns above. reading() keeps them in that same relative order.
	/// </summary>
	private int _q_keyframe;
	public int q_keyframe
	{
		get { return _q_keyframe;  }
		set { _q_keyframe = value; }
	}
	
	private int _q_keyframe_start;
	public int q_keyframe_start
	{
		get { return _q_keyframe_start;  }
		set { _q_keyframe_start = value; }
	}
	
	private int _q_keyframe_end;
	public int q_keyframe_end
	{
		get { return _q_keyframe_end;  }
		set { _q_keyframe_end = value; }
	}
	
	private int _q_delay_time;
	public int q_delay_time
	{
		get { return _q_delay_time;  }
		set { _q_delay_time = value; }
	}
	
	int idx_q_use_effect;
	private string _q_use_effect;
	public string q_use_effect
	{
		get { return _q_use_effect == null? GetString(idx_q_use_effect) : _q_use_effect; }
		set { _q_use_effect = value; }
	}
	
	private int _q_use_effect_target;
	public int q_use_effect_target
	{
		get { return _q_use_effect_target;  }
		set { _q_use_effect_target = value; }
	}
	
	private int _q_use_effect_hit;
	public int q_use_effect_hit
	{
		get { return _q_use_effect_hit;  }
		set { _q_use_effect_hit = value; }
	}
	
	private int _q_use_effect_start_time;
	public int q_use_effect_start_time
	{
		get { return _q_use_effect_start_time;  }
		set { _q_use_effect_start_time = value; }
	}
	
	private int _q_use_effect_time;
	public int q_use_effect_time
	{
		get { return _q_use_effect_time;  }
		set { _q_use_effect_time = value; }
	}
	
	int idx_q_connect_effect;
	private string _q_connect_effect;
	public string q_connect_effect
	{
		get { return _q_connect_effect == null? GetString(idx_q_connect_effect) : _q_connect_effect; }
		set { _q_connect_effect = value; }
	}
	
	private int _q_connect_effect_start_time;
	public int q_connect_effect_start_time
	{
		get { return _q_connect_effect_start_time;  }
		set { _q_connect_effect_start_time = value; }
	}
	
	private int _q_connect_effect_time;
	public int q_connect_effect_time
	{
		get { return _q_connect_effect_time;  }
		set { _q_connect_effect_time = value; }
	}
	
	int idx_q_trajectory_effect;
	private string _q_trajectory_effect;
	public string q_trajectory_effect
	{
		get { return _q_trajectory_effect == null? GetString(idx_q_trajectory_effect) : _q_trajectory_effect; }
		set { _q_trajectory_effect = value; }
	}
	
	int idx_q_trajectory_speed;
	private string _q_trajectory_speed;
	public string q_trajectory_speed
	{
		get { return _q_trajectory_speed == null? GetString(idx_q_trajectory_speed) : _q_trajectory_speed; }
		set { _q_trajectory_speed = value; }
	}
	
	int idx_q_trajectory_effect_dir;
	private string _q_trajectory_effect_dir;
	public string q_trajectory_effect_dir
	{
		get { return _q_trajectory_effect_dir == null? GetString(idx_q_trajectory_effect_dir) : _q_trajectory_effect_dir; }
		set { _q_trajectory_effect_dir = value; }
	}
	
	int idx_q_trajectory_effect_time;
	private string _q_trajectory_effect_time;
	public string q_trajectory_effect_time
	{
		get { return _q_trajectory_effect_time == null? GetString(idx_q_trajectory_effect_time) : _q_trajectory_effect_time; }
		set { _q_trajectory_effect_time = value; }
	}
	
	private int _q_fly_Penetrate;
	public int q_fly_Penetrate
	{
		get { return _q_fly_Penetrate;  }
		set { _q_fly_Penetrate = value; }
	}
	
	int idx_q_range_length;
	private string _q_range_length;
	public string q_range_length
	{
		get { return _q_range_length == null? GetString(idx_q_range_length) : _q_range_length; }
		set { _q_range_length = value; }
	}
	
	int idx_q_hit_effect;
	private string _q_hit_effect;
	public string q_hit_effect
	{
		get { return _q_hit_effect == null? GetString(idx_q_hit_effect) : _q_hit_effect; }
		set { _q_hit_effect = value; }
	}
	
	private int _q_hit_effect_is_world;
	public int q_hit_effect_is_world
	{
		get { return _q_hit_effect_is_world;  }
		set { _q_hit_effect_is_world = value; }
	}
	
	private int _q_hit_effect_target;
	public int q_hit_effect_target
	{
		get { return _q_hit_effect_target;  }
		set { _q_hit_effect_target = value; }
	}
	
	private int _q_hit_effect_start_time;
	public int q_hit_effect_start_time
	{
		get { return _q_hit_effect_start_time;  }
		set { _q_hit_effect_start_time = value; }
	}
	
	private int _q_hit_effect_time;
	public int q_hit_effect_time
	{
		get { return _q_hit_effect_time;  }
		set { _q_hit_effect_time = value; }
	}
	
	int idx_q_ground_effect;
	private string _q_ground_effect;
	public string q_ground_effect
	{
		get { return _q_ground_effect == null? GetString(idx_q_ground_effect) : _q_ground_effect; }
		set { _q_ground_effect = value; }
	}
	
	private int _q_ground_effect_start_time;
	public int q_ground_effect_start_time
	{
		get { return _q_ground_effect_start_time;  }
		set { _q_ground_effect_start_time = value; }
	}
	
	private int _q_ground_effect_time;
	public int q_ground_effect_time
	{
		get { return _q_ground_effect_time;  }
		set { _q_ground_effect_time = value; }
	}
	
	int idx_q_hit_ground_effect;
	private string _q_hit_ground_effect;
	public string q_hit_ground_effect
	{
		get { return _q_hit_ground_effect == null? GetString(idx_q_hit_ground_effect) : _q_hit_ground_effect; }
		set { _q_hit_ground_effect = value; }
	}
	
	private int _q_hit_ground_effect_num;
	public int q_hit_ground_effect_num
	{
		get { return _q_hit_ground_effect_num;  }
		set { _q_hit_ground_effect_num = value; }
	}
	
	private int _q_hit_ground_effect_start_time;
	public int q_hit_ground_effect_start_time
	{
		get { return _q_hit_ground_effect_start_time;  }
		set { _q_hit_ground_effect_start_time = value; }
	}
	
	private int _q_hit_ground_effect_time;
	public int q_hit_ground_effect_time
	{
		get { return _q_hit_ground_effect_time;  }
		set { _q_hit_ground_effect_time = value; }
	}
	
	private int _q_skill_shape;
	public int q_skill_shape
	{
		get { return _q_skill_shape;  }
		set { _q_skill_shape = value; }
	}
	
	private int _q_num_act;
	public int q_num_act
	{
		get { return _q_num_act;  }
		set { _q_num_act = value; }
	}
	
	int idx_q_blood_num;
	private string _q_blood_num;
	public string q_blood_num
	{
		get { return _q_blood_num == null? GetString(idx_q_blood_num) : _q_blood_num; }
		set { _q_blood_num = value; }
	}
	
	int idx_q_blood_num_time;
	private string _q_blood_num_time;
	public string q_blood_num_time
	{
		get { return _q_blood_num_time == null? GetString(idx_q_blood_num_time) : _q_blood_num_time; }
		set { _q_blood_num_time = value; }
	}
	
	int idx_q_use_sound;
	private string _q_use_sound;
	public string q_use_sound
	{
		get { return _q_use_sound == null? GetString(idx_q_use_sound) : _q_use_sound; }
		set { _q_use_sound = value; }
	}
	
	int idx_q_use_voice;
	private string _q_use_voice;
	public string q_use_voice
	{
		get { return _q_use_voice == null? GetString(idx_q_use_voice) : _q_use_voice; }
		set { _q_use_voice = value; }
	}
	
	int idx_q_hit_sound;
	private string _q_hit_sound;
	public string q_hit_sound
	{
		get { return _q_hit_sound == null? GetString(idx_q_hit_sound) : _q_hit_sound; }
		set { _q_hit_sound = value; }
	}
	
	private int _q_skill_type;
	public int q_skill_type
	{
		get { return _q_skill_type;  }
		set { _q_skill_type = value; }
	}
	
	int idx_q_skill_key;
	private string _q_skill_key;
	public string q_skill_key
	{
		get { return _q_skill_key == null? GetString(idx_q_skill_key) : _q_skill_key; }
		set { _q_skill_key = value; }
	}
	
	private int _q_is_combo;
	public int q_is_combo
	{
		get { return _q_is_combo;  }
		set { _q_is_combo = value; }
	}
	
	private int _q_hurttype;
	public int q_hurttype
	{
		get { return _q_hurttype;  }
		set { _q_hurttype = value; }
	}
	
	int idx_q_job_client;
	private string _q_job_client;
	public string q_job_client
	{
		get { return _q_job_client == null? GetString(idx_q_job_client) : _q_job_client; }
		set { _q_job_client = value; }
	}
	
	private int _q_ui_visible;
	public int q_ui_visible
	{
		get { return _q_ui_visible;  }
		set { _q_ui_visible = value; }
	}
	
	int idx_q_first_group;
	private string _q_first_group;
	public string q_first_group
	{
		get { return _q_first_group == null? GetString(idx_q_first_group) : _q_first_group; }
		set { _q_first_group = value; }
	}
	
	int idx_q_second_group;
	private string _q_second_group;
	public string q_second_group
	{
		get { return _q_second_group == null? GetString(idx_q_second_group) : _q_second_group; }
		set { _q_second_group = value; }
	}
	
	private int _q_whirlwind_dead;
	public int q_whirlwind_dead
	{
		get { return _q_whirlwind_dead;  }
		set { _q_whirlwind_dead = value; }
	}
	
	private int _q_hit_shadow;
	public int q_hit_shadow
	{
		get { return _q_hit_shadow;  }
		set { _q_hit_shadow = value; }
	}
	
	int idx_q_shake_iskill;
	private string _q_shake_iskill;
	public string q_shake_iskill
	{
		get { return _q_shake_iskill == null? GetString(idx_q_shake_iskill) : _q_shake_iskill; }
		set { _q_shake_iskill = value; }
	}
	
	int idx_q_shake_common;
	private string _q_shake_common;
	public string q_shake_common
	{
		get { return _q_shake_common == null? GetString(idx_q_shake_common) : _q_shake_common; }
		set { _q_shake_common = value; }
	}
	
	int idx_q_shake_timer;
	private string _q_shake_timer;
	public string q_shake_timer
	{
		get { return _q_shake_timer == null? GetString(idx_q_shake_timer) : _q_shake_timer; }
		set { _q_shake_timer = value; }
	}
	
	private int _q_auto_brief_skill_type;
	public int q_auto_brief_skill_type
	{
		get { return _q_auto_brief_skill_type;  }
		set { _q_auto_brief_skill_type = value; }
	}
	
	int idx_q_icon_round;
	private string _q_icon_round;
	public string q_icon_round
	{
		get { return _q_icon_round == null? GetString(idx_q_icon_round) : _q_icon_round; }
		set { _q_icon_round = value; }
	}
	
	int idx_q_is_warning;
	private string _q_is_warning;
	public string q_is_warning
	{
		get { return _q_is_warning == null? GetString(idx_q_is_warning) : _q_is_warning; }
		set { _q_is_warning = value; }
	}
	
	private int _q_index;
	public int q_index
	{
		get { return _q_index;  }
		set { _q_index = value; }
	}
	
	private int _q_purification;
	public int q_purification
	{
		get { return _q_purification;  }
		set { _q_purification = value; }
	}
	
	int idx_q_source;
	private string _q_source;
	public string q_source
	{
		get { return _q_source == null? GetString(idx_q_source) : _q_source; }
		set { _q_source = value; }
	}
	
	private int _q_cd_effect;
	public int q_cd_effect
	{
		get { return _q_cd_effect;  }
		set { _q_cd_effect = value; }
	}
	
	private int _q_sszw;
	public int q_sszw
	{
		get { return _q_sszw;  }
		set { _q_sszw = value; }
	}
	
	int idx_q_limit;
	private string _q_limit;
	public string q_limit
	{
		get { return _q_limit == null? GetString(idx_q_limit) : _q_limit; }
		set { _q_limit = value; }
	}
	
	int idx_q_death_effect;
	private string _q_death_effect;
	public string q_death_effect
	{
		get { return _q_death_effect == null? GetString(idx_q_death_effect) : _q_death_effect; }
		set { _q_death_effect = value; }
	}
	
	private int _q_cut;
	public int q_cut
	{
		get { return _q_cut;  }
		set { _q_cut = value; }
	}
	
	private int _q_anger;
	public int q_anger
	{
		get { return _q_anger;  }
		set { _q_anger = value; }
	}
	
	int idx_q_related_skill;
	private string _q_related_skill;
	public string q_related_skill
	{
		get { return _q_related_skill == null? GetString(idx_q_related_skill) : _q_related_skill; }
		set { _q_related_skill = value; }
	}
	
    /// <summary>
    /// Fills the record by calling ReadStringIdx for each string column and readInt for each
    /// integer column, one call per column in a fixed sequence. Each call consumes the next value
    /// of the record, so the sequence must match the column order in the data. Inserting, removing
    /// or swapping a line shifts every later column onto the wrong field.
    /// </summary>
    protected override bool reading()
    {
        // String columns are not turned into text here. Only their indices are kept, and the
        // matching getter looks up the text lazily when it is first needed.
        idx_q_skillID_q_grade = ReadStringIdx();
        // q_skillID is read as an integer in this table, while CSkillSource reads a column of the
        // same name as a string index. Matching rows across the two tables therefore needs a
        // conversion.
        _q_skillID = readInt();
        _q_study_needgrade = readInt();
        _q_skill_change = readInt();
        idx_q_skillName = ReadStringIdx();
        idx_q_desc = ReadStringIdx();
        idx_q_tips = ReadStringIdx();
        _q_pointtype = readInt();
        _q_skill_user = readInt();
        _q_trigger_type = readInt();
        _q_range_limit = readInt();
        _q_target = readInt();
        _q_area_shape = readInt();
        _q_area_target = readInt();
        _q_area_length = readInt();
        _q_area_width = readInt();
        _q_sector_start = readInt();
        _q_sector_radius = readInt();
        _q_circular_radius = readInt();
        _q_target_max = readInt();
        _q_shortcut = readInt();
        _q_default_enable = readInt();
        _q_cd = readInt();
        _q_public_cd = readInt();
        _q_public_cd_level = readInt();
        _q_trigger_figth_hurt = readInt();
        _q_need_mp = readInt();
        _q_skill_attack = readInt();
        _q_attack_addition = readInt();
        idx_q_passive_buff = ReadStringIdx();
        idx_q_attack_id = ReadStringIdx();
        _q_keyframe = readInt();
        _q_keyframe_start = readInt();
        _q_keyframe_end = readInt();
        _q_delay_time = readInt();
        // Each effect group reads its string index first and then its integer settings. For
        // example, q_use_effect is followed by four integers for target, hit, start time and
        // duration. Keep each group together when editing.
        idx_q_use_effect = ReadStringIdx();
        _q_use_effect_target = readInt();
        _q_use_effect_hit = readInt();
        _q_use_effect_start_time = readInt();
        _q_use_effect_time = readInt();
        idx_q_connect_effect = ReadStringIdx();
        _q_connect_effect_start_time = readInt();
        _q_connect_effect_time = readInt();
        idx_q_trajectory_effect = ReadStringIdx();
        // q_trajectory_speed and the direction and time columns after it are read as string
        // indices, not integers. Callers receive text and must parse any numbers themselves.
        idx_q_trajectory_speed = ReadStringIdx();
        idx_q_trajectory_effect_dir = ReadStringIdx();
        idx_q_trajectory_effect_time = ReadStringIdx();
        _q_fly_Penetrate = readInt();
        // q_range_length is a string column, even though q_range_limit earlier in the record is
        // read as an integer.
        idx_q_range_length = ReadStringIdx();
        idx_q_hit_effect = ReadStringIdx();
        _q_hit_effect_is_world = readInt();
        _q_hit_effect_target = readInt();
        _q_hit_effect_start_time = readInt();
        _q_hit_effect_time = readInt();
        idx_q_ground_effect = ReadStringIdx();
        _q_ground_effect_start_time = readInt();
        _q_ground_effect_time = readInt();
        idx_q_hit_ground_effect = ReadStringIdx();
        _q_hit_ground_effect_num = readInt();
        _q_hit_ground_effect_start_time = readInt();
        _q_hit_ground_effect_time = readInt();
        _q_skill_shape = readInt();
        _q_num_act = readInt();
        // q_blood_num and q_blood_num_time are also string columns, so both are resolved through
        // GetString on demand rather than stored as numbers.
        idx_q_blood_num = ReadStringIdx();
        idx_q_blood_num_time = ReadStringIdx();
        idx_q_use_sound = ReadStringIdx();
        idx_q_use_voice = ReadStringIdx();
        idx_q_hit_sound = ReadStringIdx();
        _q_skill_type = readInt();
        idx_q_skill_key = ReadStringIdx();
        _q_is_combo = readInt();
        _q_hurttype = readInt();
        idx_q_job_client = ReadStringIdx();
        _q_ui_visible = readInt();
        idx_q_first_group = ReadStringIdx();
        idx_q_second_group = ReadStringIdx();
        _q_whirlwind_dead = readInt();
        _q_hit_shadow = readInt();
        idx_q_shake_iskill = ReadStringIdx();
        idx_q_shake_common = ReadStringIdx();
        idx_q_shake_timer = ReadStringIdx();
        // q_auto_brief_skill_type sits between two runs of string indices. Moving it would shift
        // the shake and icon columns by one position.
        _q_auto_brief_skill_type = readInt();
        idx_q_icon_round = ReadStringIdx();
        idx_q_is_warning = ReadStringIdx();
        _q_index = readInt();
        _q_purification = readInt();
        idx_q_source = ReadStringIdx();
        _q_cd_effect = readInt();
        _q_sszw = readInt();
        idx_q_limit = ReadStringIdx();
        idx_q_death_effect = ReadStringIdx();
        _q_cut = readInt();
        _q_anger = readInt();
        // Last column of the record. A column appended to the data must be read here, after this
        // call, so that the positions of all earlier columns stay unchanged.
        idx_q_related_skill = ReadStringIdx();
        // Always reports success. No path in this method returns false, so a short or mismatched
        // record is not signalled through this return value.
        return true;
    }
}


//技能来源
public class CSkillSource : CfgBean
{
    /// <summary>
    /// Empty constructor, as in CSkillModel. Values come only from reading() or from the setters.
    /// </summary>
    public CSkillSource()
    {
    }
	/// <summary>
	/// Static and writable like CSkillModel.TableName, so it is shared by all instances of this
	/// class.
	/// </summary>
	public static string TableName = "q_skill_source";
	
	/// <summary>
	/// Unlike CSkillModel.q_skillID, this key is a string column resolved through GetString on
	/// demand. Comparing the two needs a type conversion.
	/// </summary>
	int idx_q_skillID;
	private string _q_skillID;
	public string q_skillID
	{
		get { return _q_skillID == null? GetString(idx_q_skillID) : _q_skillID; }
		set { _q_skillID = value; }
	}
	
	/// <summary>
	/// The three source-type integers and the three origin strings form two separate groups.
	/// reading() loads all three type columns before any origin column, so the groups are not
	/// interleaved in the record.
	/// </summary>
	private int _q_source_type1;
	public int q_source_type1
	{
		get { return _q_source_type1;  }
		set { _q_source_type1 = value; }
	}
	
	private int _q_source_type2;
	public int q_source_type2
	{
		get { return _q_source_type2;  }
		set { _q_source_type2 = value; }
	}
	
	private int _q_source_type3;
	public int q_source_type3
	{
		get { return _q_source_type3;  }
		set { _q_source_type3 = value; }
	}
	
	int idx_q_skill_origin1;
	private string _q_skill_origin1;
	public string q_skill_origin1
	{
		get { return _q_skill_origin1 == null? GetString(idx_q_skill_origin1) : _q_skill_origin1; }
		set { _q_skill_origin1 = value; }
	}
	
	int idx_q_skill_origin2;
	private string _q_skill_origin2;
	public string q_skill_origin2
	{
		get { return _q_skill_origin2 == null? GetString(idx_q_skill_origin2) : _q_skill_origin2; }
		set { _q_skill_origin2 = value; }
	}
	
	int idx_q_skill_origin3;
	private string _q_skill_origin3;
	public string q_skill_origin3
	{
		get { return _q_skill_origin3 == null? GetString(idx_q_skill_origin3) : _q_skill_origin3; }
		set { _q_skill_origin3 = value; }
	}
	
    /// <summary>
    /// Reads seven values: one string index, three integers, then three string indices. The order
    /// must mirror the record layout exactly, or origin text would be looked up with the wrong
    /// index.
    /// </summary>
    protected override bool reading()
    {
        idx_q_skillID = ReadStringIdx();
        _q_source_type1 = readInt();
        _q_source_type2 = readInt();
        _q_source_type3 = readInt();
        idx_q_skill_origin1 = ReadStringIdx();
        idx_q_skill_origin2 = ReadStringIdx();
        idx_q_skill_origin3 = ReadStringIdx();
        // Returns true with no condition, as in the other reading() overrides.
        return true;
    }
}


//小地图信息
public class CSmallmap : CfgBean
{
    /// <summary>
    /// Empty constructor. Fields stay at their defaults until reading() runs.
    /// </summary>
    public CSmallmap()
    {
    }
	/// <summary>
	/// Static, writable name shared by every CSmallmap instance.
	/// </summary>
	public static string TableName = "q_smallmap";
	
	/// <summary>
	/// Integer map key, loaded first in reading().
	/// </summary>
	private int _q_mapid;
	public int q_mapid
	{
		get { return _q_mapid;  }
		set { _q_mapid = value; }
	}
	
	/// <summary>
	/// Coordinate columns such as this one, q_boss_coord and q_cream_coord are kept as raw strings.
	/// No parsing happens in this class, so callers must decode their format.
	/// </summary>
	int idx_q_monster_coord;
	private string _q_monster_coord;
	public string q_monster_coord
	{
		get { return _q_monster_coord == null? GetString(idx_q_monster_coord) : _q_monster_coord; }
		set { _q_monster_coord = value; }
	}
	
	int idx_q_boss_coord;
	private string _q_boss_coord;
	public string q_boss_coord
	{
		get { return _q_boss_coord == null? GetString(idx_q_boss_coord) : _q_boss_coord; }
		set { _q_boss_coord = value; }
	}
	
	int idx_q_monster_drop;
	private string _q_monster_drop;
	public string q_monster_drop
	{
		get { return _q_monster_drop == null? GetString(idx_q_monster_drop) : _q_monster_drop; }
		set { _q_monster_drop = value; }
	}
	
	/// <summary>
	/// q_get_ring is a plain integer. It is returned exactly as read, with no range check.
	/// </summary>
	private int _q_get_ring;
	public int q_get_ring
	{
		get { return _q_get_ring;  }
		set { _q_get_ring = value; }
	}
	
	/// <summary>
	/// q_min_lv and q_max_lv are read independently. Nothing here checks that the minimum does not
	/// exceed the maximum.
	/// </summary>
	private int _q_min_lv;
	public int q_min_lv
	{
		get { return _q_min_lv;  }
		set { _q_min_lv = value; }
	}
	
	private int _q_max_lv;
	public int q_max_lv
	{
		get { return _q_max_lv;  }
		set { _q_max_lv = value; }
	}
	
	int idx_q_recommend_monster;
	private string _q_recommend_monster;
	public string q_recommend_monster
	{
		get { return _q_recommend_monster == null? GetString(idx_q_recommend_monster) : _q_recommend_monster; }
		set { _q_recommend_monster = value; }
	}
	
	/// <summary>
	/// Width and height are plain integers taken as stored. Zero values are not rejected here, so a
	/// caller that divides by them must guard against zero itself.
	/// </summary>
	private int _q_map_width;
	public int q_map_width
	{
		get { return _q_map_width;  }
		set { _q_map_width = value; }
	}
	
	private int _q_map_height;
	public int q_map_height
	{
		get { return _q_map_height;  }
		set { _q_map_height = value; }
	}
	
	int idx_q_cream_coord;
	private string _q_cream_coord;
	public string q_cream_coord
	{
		get { return _q_cream_coord == null? GetString(idx_q_cream_coord) : _q_cream_coord; }
		set { _q_cream_coord = value; }
	}
	
	/// <summary>
	/// The map name is the last column, and it is resolved lazily like the other string columns.
	/// </summary>
	int idx_q_map_name;
	private string _q_map_name;
	public string q_map_name
	{
		get { return _q_map_name == null? GetString(idx_q_map_name) : _q_map_name; }
		set { _q_map_name = value; }
	}
	
    /// <summary>
    /// Reads twelve values, alternating between runs of integers and runs of string indices: one
    /// int, three indices, three ints, one index, two ints, two indices. Swapping an int line with
    /// an index line would store one column's value in another column's field.
    /// </summary>
    protected override bool reading()
    {
        _q_mapid = readInt();
        idx_q_monster_coord = ReadStringIdx();
        idx_q_boss_coord = ReadStringIdx();
        idx_q_monster_drop = ReadStringIdx();
        _q_get_ring = readInt();
        _q_min_lv = readInt();
        _q_max_lv = readInt();
        idx_q_recommend_monster = ReadStringIdx();
        _q_map_width = readInt();
        _q_map_height = readInt();
        idx_q_cream_coord = ReadStringIdx();
        idx_q_map_name = ReadStringIdx();
        // Always returns true, so read failures do not surface through this value.
        return true;
    }
}


//炼魂配置表
public class CSoul : CfgBean
{
    /// <summary>
    /// Empty constructor. Data arrives only through reading() or the setters.
    /// </summary>
    public CSoul()
    {
    }
	/// <summary>
	/// Static, writable table name shared by all CSoul instances.
	/// </summary>
	public static string TableName = "q_soul";
	
	/// <summary>
	/// Integer key, read first in reading().
	/// </summary>
	private int _q_id;
	public int q_id
	{
		get { return _q_id;  }
		set { _q_id = value; }
	}
	
	private int _q_nextlv_piece;
	public int q_nextlv_piece
	{
		get { return _q_nextlv_piece;  }
		set { _q_nextlv_piece = value; }
	}
	
	/// <summary>
	/// q_star_array is an integer column, while q_star_array_re is a string column looked up
	/// through GetString. The two share a stem but are read with different calls and hold different
	/// types.
	/// </summary>
	private int _q_star_array;
	public int q_star_array
	{
		get { return _q_star_array;  }
		set { _q_star_array = value; }
	}
	
	int idx_q_add_attr_show;
	private string _q_add_attr_show;
	public string q_add_attr_show
	{
		get { return _q_add_attr_show == null? GetString(idx_q_add_attr_show) : _q_add_attr_show; }
		set { _q_add_attr_show = value; }
	}
	
	int idx_q_star_array_re;
	private string _q_star_array_re;
	public string q_star_array_re
	{
		get { return _q_star_array_re == null? GetString(idx_q_star_array_re) : _q_star_array_re; }
		set { _q_star_array_re = value; }
	}
	
	/// <summary>
	/// q_king_star is resolved lazily like every string column here. An assigned non-null value
	/// replaces the table text for this instance only.
	/// </summary>
	int idx_q_king_star;
	private string _q_king_star;
	public string q_king_star
	{
		get { return _q_king_star == null? GetString(idx_q_king_star) : _q_king_star; }
		set { _q_king_star = value; }
	}
	
    /// <summary>
    /// Reads three integers followed by three string indices. Swapping any two of these lines would
    /// load values into the wrong fields, because each call simply takes the next value of the
    /// record.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        _q_nextlv_piece = readInt();
        _q_star_array = readInt();
        idx_q_add_attr_show = ReadStringIdx();
        idx_q_star_array_re = ReadStringIdx();
        idx_q_king_star = ReadStringIdx();
        // Returns true with no condition, matching the other reading() overrides.
        return true;
    }
}

} // end of namespace MU.Data.Config
