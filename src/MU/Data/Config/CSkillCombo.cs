/*
 * Holds one row of the q_skill_combo table, which mixes integer columns with many text columns.
 * The reading() override pulls values in a fixed order through readInt() and ReadStringIdx(),
 * storing integers directly and text columns as indices. The string properties resolve those
 * indices with GetString when read. A non-null value assigned through a setter replaces the lookup
 * for that instance. The trajectory speed, direction and time columns and q_range_length are
 * strings rather than integers, so callers receive raw text, not numbers.
 */
namespace MU.Data.Config
{
    public class CSkillCombo : CfgBean
    {
		public static string TableName = "q_skill_combo";
        int _q_id;
        int _q_skillID;
        /// <summary>
        /// idx_ fields hold only the index returned by ReadStringIdx(); the matching string field
        /// is null until a setter assigns it, and that null makes the getter fall back to
        /// GetString.
        /// </summary>
        int idx_q_beizhu;
        string _q_beizhu;
        int _q_pre_combo;
        int idx_q_attack_id;
        string _q_attack_id;
        int _q_keyframe;
        int _q_keyframe_start;
        int _q_keyframe_end;
        int _q_delay_time;
        int idx_q_use_effect;
        string _q_use_effect;
        int _q_use_effect_target;
        int _q_use_effect_start_time;
        int _q_use_effect_time;
        int idx_q_trajectory_effect;
        string _q_trajectory_effect;
        /// <summary>
        /// The speed, direction and time of the trajectory are text columns, while similar timing
        /// members such as _q_use_effect_time are ints.
        /// </summary>
        int idx_q_trajectory_speed;
        string _q_trajectory_speed;
        int idx_q_trajectory_effect_dir;
        string _q_trajectory_effect_dir;
        int idx_q_trajectory_effect_time;
        string _q_trajectory_effect_time;
        int _q_fly_Penetrate;
        int idx_q_range_length;
        string _q_range_length;
        int idx_q_hit_effect;
        string _q_hit_effect;
        int _q_hit_effect_target;
        int _q_hit_effect_start_time;
        int _q_hit_effect_time;
        int idx_q_ground_effect;
        string _q_ground_effect;
        int _q_ground_effect_start_time;
        int _q_ground_effect_time;
        int idx_q_hit_ground_effect;
        string _q_hit_ground_effect;
        int _q_hit_ground_effect_num;
        int _q_hit_ground_effect_start_time;
        int _q_hit_ground_effect_time;
        int idx_q_use_sound;
        string _q_use_sound;
        int idx_q_use_voice;
        string _q_use_voice;
        int idx_q_hit_sound;
        string _q_hit_sound;
        int _q_whirlwind_dead;
        int _q_hit_shadow;
        int idx_q_shake_timer;
        string _q_shake_timer;

        /// <summary>
        /// Integer getters return 0 until reading() has run, because the fields start at their
        /// default.
        /// </summary>
        public int q_id { get { return _q_id; } set { _q_id = value; } }
        public int q_skillID { get { return _q_skillID; } set { _q_skillID = value; } }
        public string q_beizhu { get { return _q_beizhu == null ? GetString(idx_q_beizhu) : _q_beizhu; } set { _q_beizhu = value; } }
        public int q_pre_combo { get { return _q_pre_combo; } set { _q_pre_combo = value; } }
        public string q_attack_id { get { return _q_attack_id == null ? GetString(idx_q_attack_id) : _q_attack_id; } set { _q_attack_id = value; } }
        public int q_keyframe { get { return _q_keyframe; } set { _q_keyframe = value; } }
        public int q_keyframe_start { get { return _q_keyframe_start; } set { _q_keyframe_start = value; } }
        public int q_keyframe_end { get { return _q_keyframe_end; } set { _q_keyframe_end = value; } }
        public int q_delay_time { get { return _q_delay_time; } set { _q_delay_time = value; } }
        public string q_use_effect { get { return _q_use_effect == null ? GetString(idx_q_use_effect) : _q_use_effect; } set { _q_use_effect = value; } }
        public int q_use_effect_target { get { return _q_use_effect_target; } set { _q_use_effect_target = value; } }
        public int q_use_effect_start_time { get { return _q_use_effect_start_time; } set { _q_use_effect_start_time = value; } }
        public int q_use_effect_time { get { return _q_use_effect_time; } set { _q_use_effect_time = value; } }
        public string q_trajectory_effect { get { return _q_trajectory_effect == null ? GetString(idx_q_trajectory_effect) : _q_trajectory_effect; } set { _q_trajectory_effect = value; } }
        /// <summary>
        /// Returned as the raw table text; nothing here converts it to a number.
        /// </summary>
        public string q_trajectory_speed { get { return _q_trajectory_speed == null ? GetString(idx_q_trajectory_speed) : _q_trajectory_speed; } set { _q_trajectory_speed = value; } }
        public string q_trajectory_effect_dir { get { return _q_trajectory_effect_dir == null ? GetString(idx_q_trajectory_effect_dir) : _q_trajectory_effect_dir; } set { _q_trajectory_effect_dir = value; } }
        public string q_trajectory_effect_time { get { return _q_trajectory_effect_time == null ? GetString(idx_q_trajectory_effect_time) : _q_trajectory_effect_time; } set { _q_trajectory_effect_time = value; } }
        public int q_fly_Penetrate { get { return _q_fly_Penetrate; } set { _q_fly_Penetrate = value; } }
        public string q_range_length { get { return _q_range_length == null ? GetString(idx_q_range_length) : _q_range_length; } set { _q_range_length = value; } }
        public string q_hit_effect { get { return _q_hit_effect == null ? GetString(idx_q_hit_effect) : _q_hit_effect; } set { _q_hit_effect = value; } }
        public int q_hit_effect_target { get { return _q_hit_effect_target; } set { _q_hit_effect_target = value; } }
        public int q_hit_effect_start_time { get { return _q_hit_effect_start_time; } set { _q_hit_effect_start_time = value; } }
        public int q_hit_effect_time { get { return _q_hit_effect_time; } set { _q_hit_effect_time = value; } }
        public string q_ground_effect { get { return _q_ground_effect == null ? GetString(idx_q_ground_effect) : _q_ground_effect; } set { _q_ground_effect = value; } }
        public int q_ground_effect_start_time { get { return _q_ground_effect_start_time; } set { _q_ground_effect_start_time = value; } }
        public int q_ground_effect_time { get { return _q_ground_effect_time; } set { _q_ground_effect_time = value; } }
        public string q_hit_ground_effect { get { return _q_hit_ground_effect == null ? GetString(idx_q_hit_ground_effect) : _q_hit_ground_effect; } set { _q_hit_ground_effect = value; } }
        public int q_hit_ground_effect_num { get { return _q_hit_ground_effect_num; } set { _q_hit_ground_effect_num = value; } }
        public int q_hit_ground_effect_start_time { get { return _q_hit_ground_effect_start_time; } set { _q_hit_ground_effect_start_time = value; } }
        public int q_hit_ground_effect_time { get { return _q_hit_ground_effect_time; } set { _q_hit_ground_effect_time = value; } }
        public string q_use_sound { get { return _q_use_sound == null ? GetString(idx_q_use_sound) : _q_use_sound; } set { _q_use_sound = value; } }
        public string q_use_voice { get { return _q_use_voice == null ? GetString(idx_q_use_voice) : _q_use_voice; } set { _q_use_voice = value; } }
        public string q_hit_sound { get { return _q_hit_sound == null ? GetString(idx_q_hit_sound) : _q_hit_sound; } set { _q_hit_sound = value; } }
        public int q_whirlwind_dead { get { return _q_whirlwind_dead; } set { _q_whirlwind_dead = value; } }
        public int q_hit_shadow { get { return _q_hit_shadow; } set { _q_hit_shadow = value; } }
        /// <summary>
        /// As with the other string properties, assigning null reverts to the indexed lookup
        /// instead of storing null.
        /// </summary>
        public string q_shake_timer { get { return _q_shake_timer == null ? GetString(idx_q_shake_timer) : _q_shake_timer; } set { _q_shake_timer = value; } }

        /// <summary>
        /// Consumes 36 values in column order: 21 readInt() calls and 15 ReadStringIdx() calls.
        /// Because the reads carry no column names, a new column needs a call inserted at its
        /// matching position; it goes at the end only if it is the last column.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_skillID = readInt();
            idx_q_beizhu = ReadStringIdx();
            _q_pre_combo = readInt();
            idx_q_attack_id = ReadStringIdx();
            _q_keyframe = readInt();
            _q_keyframe_start = readInt();
            _q_keyframe_end = readInt();
            _q_delay_time = readInt();
            idx_q_use_effect = ReadStringIdx();
            _q_use_effect_target = readInt();
            _q_use_effect_start_time = readInt();
            _q_use_effect_time = readInt();
            // These are four consecutive string indices, so a misplaced line would give a
            // neighbouring trajectory field the wrong index without any error here.
            idx_q_trajectory_effect = ReadStringIdx();
            idx_q_trajectory_speed = ReadStringIdx();
            idx_q_trajectory_effect_dir = ReadStringIdx();
            idx_q_trajectory_effect_time = ReadStringIdx();
            _q_fly_Penetrate = readInt();
            idx_q_range_length = ReadStringIdx();
            idx_q_hit_effect = ReadStringIdx();
            _q_hit_effect_target = readInt();
            _q_hit_effect_start_time = readInt();
            _q_hit_effect_time = readInt();
            idx_q_ground_effect = ReadStringIdx();
            _q_ground_effect_start_time = readInt();
            _q_ground_effect_time = readInt();
            // The hit-ground group reads a name index and then three integers, in the same pattern
            // as the hit effect group above.
            idx_q_hit_ground_effect = ReadStringIdx();
            _q_hit_ground_effect_num = readInt();
            _q_hit_ground_effect_start_time = readInt();
            _q_hit_ground_effect_time = readInt();
            idx_q_use_sound = ReadStringIdx();
            idx_q_use_voice = ReadStringIdx();
            idx_q_hit_sound = ReadStringIdx();
            _q_whirlwind_dead = readInt();
            _q_hit_shadow = readInt();
            idx_q_shake_timer = ReadStringIdx();
            // Always returns true; nothing in this method reports a short or malformed row.
            return true;
        }
    }
}
