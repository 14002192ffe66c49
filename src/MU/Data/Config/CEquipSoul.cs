/*
 * Represents one q_equip_soul row made only of seven ints, which the reading override fills from
 * the base CfgBean reader in a fixed sequence; no string lookups are involved, so each property
 * just returns or replaces its stored value.
 */
namespace MU.Data.Config
{
    public class CEquipSoul : CfgBean
    {
        public CEquipSoul()
        {
        }

        public static string TableName = "q_equip_soul";

        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        private int _q_equip;
        public int q_equip
        {
            get { return _q_equip; }
            set { _q_equip = value; }
        }

        private int _q_true_level;
        public int q_true_level
        {
            get { return _q_true_level; }
            set { _q_true_level = value; }
        }

        private int _q_quality;
        public int q_quality
        {
            get { return _q_quality; }
            set { _q_quality = value; }
        }

        private int _q_level;
        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }

        private int _q_quality_lock;
        public int q_quality_lock
        {
            get { return _q_quality_lock; }
            set { _q_quality_lock = value; }
        }

        private int _q_base_up;
        public int q_base_up
        {
            get { return _q_base_up; }
            set { _q_base_up = value; }
        }

        /// <summary>
        /// The seven readInt calls take no key, so where a value lands depends only on call
        /// position: the first read becomes q_id and the seventh q_base_up, and inserting or
        /// reordering a line shifts every later field. Always returns true.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_equip = readInt();
            _q_true_level = readInt();
            _q_quality = readInt();
            _q_level = readInt();
            _q_quality_lock = readInt();
            _q_base_up = readInt();
            return true;
        }
    }
}
