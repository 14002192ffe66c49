/*
 * Describes one row of the q_team table as a CfgBean. reading() takes fourteen values in a fixed
 * order: eleven integers and three string indexes. Integer columns land directly in their backing
 * fields. The name and the two level columns keep only an index, which the getters pass to
 * GetString on each read unless a string was assigned through the setter.
 */
namespace MU.Data.Config
{
    public class CTeam : CfgBean
    {
        /// <summary>
        /// reading() writes the int fields directly, bypassing the setters, so a value assigned
        /// earlier is overwritten if reading() runs again.
        /// </summary>
        private int _q_id;
        private int _q_column_type;
        private int idx_q_name;
        private string _q_name;
        private int _q_dungeon_id;
        private int _q_activity_id;
        private int _q_type;
        private int _q_left;
        private int _q_right;
        private int _q_function;
        private int _q_message;
        /// <summary>
        /// Index/string pairs: the idx_ field is set by reading() and the _ field only by the
        /// setter, and the getter prefers the latter when it is non-null.
        /// </summary>
        private int idx_q_limit_level;
        private string _q_limit_level;
        private int idx_q_column_level;
        private string _q_column_level;
        private int _q_button_diplay;
        private int _q_CrossServer;

        public CTeam()
        {
        }

        /// <summary>
        /// Static, so one name is shared by all CTeam instances rather than stored per row.
        /// </summary>
        public static string TableName = "q_team"; 

        // q_id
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

        // q_column_type
        public int q_column_type
        {
            get
            {
                return _q_column_type;
            }
 

            set
            {
                _q_column_type = value;
            }
        }

        // q_name
        public string q_name
        {
            get
            {
                // On a fresh instance idx_q_name is 0 and _q_name is null, so this returns
                // GetString(0) until reading() or the setter changes one of them.
                return _q_name == null ? GetString(idx_q_name) : _q_name;
            }
 

            set
            {
                _q_name = value;
            }
        }

        // q_dungeon_id
        public int q_dungeon_id
        {
            get
            {
                return _q_dungeon_id;
            }
 

            set
            {
                _q_dungeon_id = value;
            }
        }

        // q_activity_id
        public int q_activity_id
        {
            get
            {
                return _q_activity_id;
            }
 

            set
            {
                _q_activity_id = value;
            }
        }

        // q_type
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

        // q_left
        public int q_left
        {
            get
            {
                return _q_left;
            }
 

            set
            {
                _q_left = value;
            }
        }

        // q_right
        public int q_right
        {
            get
            {
                return _q_right;
            }
 

            set
            {
                _q_right = value;
            }
        }

        // q_function
        public int q_function
        {
            get
            {
                return _q_function;
            }
 

            set
            {
                _q_function = value;
            }
        }

        // q_message
        public int q_message
        {
            get
            {
                return _q_message;
            }
 

            set
            {
                _q_message = value;
            }
        }

        // q_limit_level
        public string q_limit_level
        {
            get
            {
                // Returned as the string GetString yields; no parsing into a number happens here.
                return _q_limit_level == null ? GetString(idx_q_limit_level) : _q_limit_level;
            }
 

            set
            {
                _q_limit_level = value;
            }
        }

        // q_column_level
        public string q_column_level
        {
            get
            {
                return _q_column_level == null ? GetString(idx_q_column_level) : _q_column_level;
            }
 

            set
            {
                _q_column_level = value;
            }
        }

        // q_button_diplay
        public int q_button_diplay
        {
            get
            {
                return _q_button_diplay;
            }
 

            set
            {
                _q_button_diplay = value;
            }
        }

        // q_CrossServer
        public int q_CrossServer
        {
            get
            {
                return _q_CrossServer;
            }
 

            set
            {
                _q_CrossServer = value;
            }
        }

        /// <summary>
        /// Each read call takes no column name, so its position alone decides which field receives
        /// the value: the name is the third value, and the two level strings are the eleventh and
        /// twelfth. Inserting, removing or swapping a call shifts every later field.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_column_type = readInt();
            idx_q_name = ReadStringIdx();
            _q_dungeon_id = readInt();
            _q_activity_id = readInt();
            _q_type = readInt();
            _q_left = readInt();
            _q_right = readInt();
            _q_function = readInt();
            _q_message = readInt();
            idx_q_limit_level = ReadStringIdx();
            idx_q_column_level = ReadStringIdx();
            _q_button_diplay = readInt();
            _q_CrossServer = readInt();
            // Returns true once all fourteen reads have been made; nothing here inspects the
            // values.
            return true;
        }

    }
}
