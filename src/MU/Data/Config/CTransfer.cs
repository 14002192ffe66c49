/*
 * Maps one record of the transfer table onto typed properties. reading() pulls ten int columns and
 * six string columns in a fixed order, storing each string only as an index. Each string getter
 * resolves its index through GetString on demand, unless a non-null value has been assigned
 * through its setter.
 */
using MU.Data.Config;
namespace MU.Data.Config
{
    /// <summary>
    /// Both the source side (q_tran_from_map, q_tran_from_range) and the destination side
    /// (q_tran_to_map, q_tran_to_range) pair an int with an index-resolved string, and each half is
    /// read separately.
    /// </summary>
    public class CTransfer: CfgBean
    {
        public static string TableName = "q_transfer";

        public int q_tran_id
        {
            get
            {
                return _q_tran_id;
            }
            set
            {
                _q_tran_id = value;
            }
        }

        public int q_tran_from_map
        {
            get
            {
                return _q_tran_from_map;
            }
            set
            {
                _q_tran_from_map = value;
            }
        }

        /// <summary>
        /// The text is returned as stored; nothing here parses or checks it, so callers must
        /// interpret its format themselves.
        /// </summary>
        public string q_tran_from_range
        {
            get
            {
                // With no override set, every get calls GetString again with the index stored by
                // reading(). Assigning null restores this lookup.
                return _q_tran_from_range == null? GetString(idx_q_tran_from_range): _q_tran_from_range;
            }
            set
            {
                _q_tran_from_range = value;
            }
        }

        public int q_tran_to_map
        {
            get
            {
                return _q_tran_to_map;
            }
            set
            {
                _q_tran_to_map = value;
            }
        }

        public string q_tran_to_range
        {
            get
            {
                return _q_tran_to_range == null? GetString(idx_q_tran_to_range): _q_tran_to_range;
            }
            set
            {
                _q_tran_to_range = value;
            }
        }

        public string q_tran_icon
        {
            get
            {
                return _q_tran_icon == null? GetString(idx_q_tran_icon): _q_tran_icon;
            }
            set
            {
                _q_tran_icon = value;
            }
        }

        public int q_transfer_money
        {
            get
            {
                return _q_transfer_money;
            }
            set
            {
                _q_transfer_money = value;
            }
        }

        public int q_map_mj_min_level
        {
            get
            {
                return _q_map_mj_min_level;
            }
            set
            {
                _q_map_mj_min_level = value;
            }
        }

        public int q_vip_level
        {
            get
            {
                return _q_vip_level;
            }
            set
            {
                _q_vip_level = value;
            }
        }

        /// <summary>
        /// This is stored and returned as an int, not a bool, so any nonzero value, including a
        /// negative one, reaches callers unchanged.
        /// </summary>
        public int q_is_boss
        {
            get
            {
                return _q_is_boss;
            }
            set
            {
                _q_is_boss = value;
            }
        }

        public string q_unlock_condition
        {
            get
            {
                return _q_unlock_condition == null? GetString(idx_q_unlock_condition): _q_unlock_condition;
            }
            set
            {
                _q_unlock_condition = value;
            }
        }

        public string q_unlock_param
        {
            get
            {
                return _q_unlock_param == null? GetString(idx_q_unlock_param): _q_unlock_param;
            }
            set
            {
                _q_unlock_param = value;
            }
        }

        public int q_unlock_task
        {
            get
            {
                return _q_unlock_task;
            }
            set
            {
                _q_unlock_task = value;
            }
        }

        public int q_ring_icon
        {
            get
            {
                return _q_ring_icon;
            }
            set
            {
                _q_ring_icon = value;
            }
        }

        public string q_map_name
        {
            get
            {
                return _q_map_name == null? GetString(idx_q_map_name): _q_map_name;
            }
            set
            {
                _q_map_name = value;
            }
        }

        /// <summary>
        /// This is an int read with readInt, while q_map_name beside it is an index-resolved
        /// string, so the two map columns are handled differently.
        /// </summary>
        public int q_map_picture
        {
            get
            {
                return _q_map_picture;
            }
            set
            {
                _q_map_picture = value;
            }
        }

        private int _q_tran_id;

        private int _q_tran_from_map;

        private int idx_q_tran_from_range;
        private string _q_tran_from_range;

        private int _q_tran_to_map;

        private int idx_q_tran_to_range;
        private string _q_tran_to_range;

        private int idx_q_tran_icon;
        private string _q_tran_icon;

        private int _q_transfer_money;

        private int _q_map_mj_min_level;

        private int _q_vip_level;

        private int _q_is_boss;

        private int idx_q_unlock_condition;
        private string _q_unlock_condition;

        private int idx_q_unlock_param;
        private string _q_unlock_param;

        private int _q_unlock_task;

        private int _q_ring_icon;

        private int idx_q_map_name;
        private string _q_map_name;

        private int _q_map_picture;

        /// <summary>
        /// The sixteen reads run as int, int, string, int, string, string, four ints, string,
        /// string, int, int, string and int. No call names its column, so the order of these lines
        /// is the only thing that ties each value to its field.
        /// </summary>
        protected override bool reading()
        {
            _q_tran_id = readInt();
            _q_tran_from_map = readInt();
            idx_q_tran_from_range = ReadStringIdx();
            _q_tran_to_map = readInt();
            idx_q_tran_to_range = ReadStringIdx();
            idx_q_tran_icon = ReadStringIdx();
            _q_transfer_money = readInt();
            _q_map_mj_min_level = readInt();
            _q_vip_level = readInt();
            _q_is_boss = readInt();
            // These two string columns store only indexes here, so any overrides already set
            // through q_unlock_condition or q_unlock_param still take precedence after this call.
            idx_q_unlock_condition = ReadStringIdx();
            idx_q_unlock_param = ReadStringIdx();
            _q_unlock_task = readInt();
            _q_ring_icon = readInt();
            idx_q_map_name = ReadStringIdx();
            _q_map_picture = readInt();
            // Returns true unconditionally; none of the values read is range-checked.
            return true;
        }
    }
}
