/*
 * Each class here turns one config record into typed properties. Its reading() override stores int
 * columns directly, but stores each string column only as the index that ReadStringIdx returns. A
 * string property looks that index up through GetString on every get, unless the setter has stored
 * a non-null value, which then shadows the index. CTotem, CTotemEquip and CTotemSkill all follow
 * this pattern but keep separate fields, so setting a value on one instance changes no other row
 * or class.
 */
using MU.Data.Config;
namespace MU.Data.Config
{
    /// <summary>
    /// One row of the table named by TableName. Four of its properties are plain ints: q_id,
    /// q_quality, q_fighting_capacity and q_order. The other seven are strings resolved by index.
    /// </summary>
    public class CTotem: CfgBean
    {
        /// <summary>
        /// It is static, so one value is shared by every CTotem instance rather than kept per row,
        /// and assigning it changes it for all of them.
        /// </summary>
        public static string TableName = "q_totem";

        /// <summary>
        /// Each int property just wraps its backing field, so a value set here lasts only until the
        /// next reading() call overwrites the field.
        /// </summary>
        public int q_id
        {
            get
            {
                return _q_id;
            }
            set
            {
                _q_id = value;
            }
        }

        /// <summary>
        /// This is the string pattern used by every string property below. Suppose reading() stored
        /// 7 in idx_q_name: each get then returns GetString(7). After q_name = "X" it returns "X".
        /// After q_name = null it falls back to GetString(7) again.
        /// </summary>
        public string q_name
        {
            get
            {
                // The lookup result is not cached, so every get made without an override calls
                // GetString again.
                return _q_name == null? GetString(idx_q_name): _q_name;
            }
            set
            {
                // The setter stores an override and leaves idx_q_name untouched, so the index is
                // still there once the override is set back to null. An empty string counts as an
                // override, since only null falls back to the lookup.
                _q_name = value;
            }
        }

        public int q_quality
        {
            get
            {
                return _q_quality;
            }
            set
            {
                _q_quality = value;
            }
        }

        public string q_attributes
        {
            get
            {
                return _q_attributes == null? GetString(idx_q_attributes): _q_attributes;
            }
            set
            {
                _q_attributes = value;
            }
        }

        public string q_skill
        {
            get
            {
                return _q_skill == null? GetString(idx_q_skill): _q_skill;
            }
            set
            {
                _q_skill = value;
            }
        }

        public string q_model_id
        {
            get
            {
                return _q_model_id == null? GetString(idx_q_model_id): _q_model_id;
            }
            set
            {
                _q_model_id = value;
            }
        }

        public string q_icon_id
        {
            get
            {
                return _q_icon_id == null? GetString(idx_q_icon_id): _q_icon_id;
            }
            set
            {
                _q_icon_id = value;
            }
        }

        public int q_fighting_capacity
        {
            get
            {
                return _q_fighting_capacity;
            }
            set
            {
                _q_fighting_capacity = value;
            }
        }

        public string q_equip_quality
        {
            get
            {
                return _q_equip_quality == null? GetString(idx_q_equip_quality): _q_equip_quality;
            }
            set
            {
                _q_equip_quality = value;
            }
        }

        public int q_order
        {
            get
            {
                return _q_order;
            }
            set
            {
                _q_order = value;
            }
        }

        public string q_effect
        {
            get
            {
                return _q_effect == null? GetString(idx_q_effect): _q_effect;
            }
            set
            {
                _q_effect = value;
            }
        }

        private int _q_id;

        /// <summary>
        /// This holds the index from ReadStringIdx, not the text itself. It stays 0 until reading()
        /// runs, so a get made before then calls GetString(0).
        /// </summary>
        private int idx_q_name;
        private string _q_name;

        private int _q_quality;

        private int idx_q_attributes;
        private string _q_attributes;

        private int idx_q_skill;
        private string _q_skill;

        private int idx_q_model_id;
        private string _q_model_id;

        private int idx_q_icon_id;
        private string _q_icon_id;

        private int _q_fighting_capacity;

        private int idx_q_equip_quality;
        private string _q_equip_quality;

        private int _q_order;

        private int idx_q_effect;
        private string _q_effect;

        /// <summary>
        /// No read call takes a column argument, so the order of these lines alone decides which
        /// value feeds which field. The sequence is id, name, quality, attributes, skill, model,
        /// icon, fighting capacity, equip quality, order and effect, and it has to keep the same
        /// mix of readInt and ReadStringIdx calls.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            // String columns set only their idx field here and never the override field. A value
            // already assigned through a string setter therefore still shadows the freshly read
            // index, whereas int fields are simply overwritten.
            idx_q_name = ReadStringIdx();
            _q_quality = readInt();
            idx_q_attributes = ReadStringIdx();
            idx_q_skill = ReadStringIdx();
            idx_q_model_id = ReadStringIdx();
            idx_q_icon_id = ReadStringIdx();
            _q_fighting_capacity = readInt();
            idx_q_equip_quality = ReadStringIdx();
            _q_order = readInt();
            idx_q_effect = ReadStringIdx();
            // It returns true unconditionally, because nothing here checks the values read; a zero
            // or negative id or index is kept as it is.
            return true;
        }
    }
    /// <summary>
    /// The same row pattern applied to equip records. Eight columns are ints: id, kind, quality,
    /// max proficiency, special num, basic score, swallow and double strength price. Five are
    /// strings resolved by index.
    /// </summary>
    public class CTotemEquip: CfgBean
    {
        /// <summary>
        /// This static field is separate from CTotem.TableName, so assigning one leaves the other
        /// unchanged.
        /// </summary>
        public static string TableName = "q_totem_equip";

        public int q_id
        {
            get
            {
                return _q_id;
            }
            set
            {
                _q_id = value;
            }
        }

        public int q_kind
        {
            get
            {
                return _q_kind;
            }
            set
            {
                _q_kind = value;
            }
        }

        public int q_quality
        {
            get
            {
                return _q_quality;
            }
            set
            {
                _q_quality = value;
            }
        }

        public int q_max_proficiency
        {
            get
            {
                return _q_max_proficiency;
            }
            set
            {
                _q_max_proficiency = value;
            }
        }

        public string q_attributes
        {
            get
            {
                return _q_attributes == null? GetString(idx_q_attributes): _q_attributes;
            }
            set
            {
                _q_attributes = value;
            }
        }

        public string q_special_attributes
        {
            get
            {
                return _q_special_attributes == null? GetString(idx_q_special_attributes): _q_special_attributes;
            }
            set
            {
                _q_special_attributes = value;
            }
        }

        /// <summary>
        /// This column is read with ReadStringIdx rather than readInt, so it comes back as text
        /// like the other string properties; q_special_num next to it is an int.
        /// </summary>
        public string q_good_attr_num
        {
            get
            {
                return _q_good_attr_num == null? GetString(idx_q_good_attr_num): _q_good_attr_num;
            }
            set
            {
                _q_good_attr_num = value;
            }
        }

        public int q_special_num
        {
            get
            {
                return _q_special_num;
            }
            set
            {
                _q_special_num = value;
            }
        }

        public int q_basic_score
        {
            get
            {
                return _q_basic_score;
            }
            set
            {
                _q_basic_score = value;
            }
        }

        /// <summary>
        /// This one is a string resolved by index, while q_basic_score above it is a plain int, so
        /// the two score columns are read and returned differently.
        /// </summary>
        public string q_special_score
        {
            get
            {
                return _q_special_score == null? GetString(idx_q_special_score): _q_special_score;
            }
            set
            {
                _q_special_score = value;
            }
        }

        public string q_stars_score
        {
            get
            {
                return _q_stars_score == null? GetString(idx_q_stars_score): _q_stars_score;
            }
            set
            {
                _q_stars_score = value;
            }
        }

        public int q_swallow
        {
            get
            {
                return _q_swallow;
            }
            set
            {
                _q_swallow = value;
            }
        }

        public int q_double_strength_price
        {
            get
            {
                return _q_double_strength_price;
            }
            set
            {
                _q_double_strength_price = value;
            }
        }

        private int _q_id;

        private int _q_kind;

        private int _q_quality;

        private int _q_max_proficiency;

        private int idx_q_attributes;
        private string _q_attributes;

        private int idx_q_special_attributes;
        private string _q_special_attributes;

        private int idx_q_good_attr_num;
        private string _q_good_attr_num;

        private int _q_special_num;

        private int _q_basic_score;

        private int idx_q_special_score;
        private string _q_special_score;

        private int idx_q_stars_score;
        private string _q_stars_score;

        private int _q_swallow;

        private int _q_double_strength_price;

        /// <summary>
        /// The reads run as four ints, three string indexes, two ints, two string indexes and then
        /// two ints, thirteen values in all. Adding, removing or reordering a line changes which
        /// value each later field receives.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_kind = readInt();
            _q_quality = readInt();
            _q_max_proficiency = readInt();
            // From here, only the idx fields are filled for string columns, so any override set
            // earlier through q_attributes, q_special_attributes or q_good_attr_num survives this
            // call.
            idx_q_attributes = ReadStringIdx();
            idx_q_special_attributes = ReadStringIdx();
            idx_q_good_attr_num = ReadStringIdx();
            _q_special_num = readInt();
            _q_basic_score = readInt();
            idx_q_special_score = ReadStringIdx();
            idx_q_stars_score = ReadStringIdx();
            _q_swallow = readInt();
            _q_double_strength_price = readInt();
            // Like the other reading() methods in this file, it returns true without validating
            // anything.
            return true;
        }
    }
    /// <summary>
    /// A skill record with six int columns (id, skill level, type, cd, induce type, replace type)
    /// and seven string columns resolved through GetString.
    /// </summary>
    public class CTotemSkill: CfgBean
    {
        public static string TableName = "q_totem_skill";

        public int q_id
        {
            get
            {
                return _q_id;
            }
            set
            {
                _q_id = value;
            }
        }

        public string q_name
        {
            get
            {
                return _q_name == null? GetString(idx_q_name): _q_name;
            }
            set
            {
                _q_name = value;
            }
        }

        public int q_skill_level
        {
            get
            {
                return _q_skill_level;
            }
            set
            {
                _q_skill_level = value;
            }
        }

        public int q_type
        {
            get
            {
                return _q_type;
            }
            set
            {
                _q_type = value;
            }
        }

        public string q_desc
        {
            get
            {
                return _q_desc == null? GetString(idx_q_desc): _q_desc;
            }
            set
            {
                _q_desc = value;
            }
        }

        public string q_attributes_single
        {
            get
            {
                return _q_attributes_single == null? GetString(idx_q_attributes_single): _q_attributes_single;
            }
            set
            {
                _q_attributes_single = value;
            }
        }

        public string q_attributes_all
        {
            get
            {
                return _q_attributes_all == null? GetString(idx_q_attributes_all): _q_attributes_all;
            }
            set
            {
                _q_attributes_all = value;
            }
        }

        public string q_effect
        {
            get
            {
                return _q_effect == null? GetString(idx_q_effect): _q_effect;
            }
            set
            {
                _q_effect = value;
            }
        }

        public int q_cd
        {
            get
            {
                return _q_cd;
            }
            set
            {
                _q_cd = value;
            }
        }

        public string q_icon_id
        {
            get
            {
                return _q_icon_id == null? GetString(idx_q_icon_id): _q_icon_id;
            }
            set
            {
                _q_icon_id = value;
            }
        }

        public int q_induce_type
        {
            get
            {
                return _q_induce_type;
            }
            set
            {
                _q_induce_type = value;
            }
        }

        /// <summary>
        /// This is a separate column from q_attributes_single and q_attributes_all, with its own
        /// index, so setting any one of the three leaves the other two unchanged.
        /// </summary>
        public string q_attributes
        {
            get
            {
                return _q_attributes == null? GetString(idx_q_attributes): _q_attributes;
            }
            set
            {
                _q_attributes = value;
            }
        }

        public int q_replace_type
        {
            get
            {
                return _q_replace_type;
            }
            set
            {
                _q_replace_type = value;
            }
        }

        private int _q_id;

        private int idx_q_name;
        private string _q_name;

        private int _q_skill_level;

        private int _q_type;

        private int idx_q_desc;
        private string _q_desc;

        private int idx_q_attributes_single;
        private string _q_attributes_single;

        private int idx_q_attributes_all;
        private string _q_attributes_all;

        private int idx_q_effect;
        private string _q_effect;

        private int _q_cd;

        private int idx_q_icon_id;
        private string _q_icon_id;

        private int _q_induce_type;

        private int idx_q_attributes;
        private string _q_attributes;

        private int _q_replace_type;

        /// <summary>
        /// Thirteen reads, with ints and string indexes interleaved as int, string, int, int, four
        /// strings, int, string, int, string and int. Each line must stay in place for its value to
        /// reach the matching field.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_name = ReadStringIdx();
            _q_skill_level = readInt();
            _q_type = readInt();
            idx_q_desc = ReadStringIdx();
            idx_q_attributes_single = ReadStringIdx();
            idx_q_attributes_all = ReadStringIdx();
            idx_q_effect = ReadStringIdx();
            _q_cd = readInt();
            idx_q_icon_id = ReadStringIdx();
            _q_induce_type = readInt();
            // q_attributes is read next to last, after q_induce_type, not next to the other two
            // attribute columns; this is the only place its position is fixed.
            idx_q_attributes = ReadStringIdx();
            _q_replace_type = readInt();
            return true;
        }
    }
}
