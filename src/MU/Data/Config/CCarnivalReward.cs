/*
 * Config row for q_carnival_reward: reading() consumes five columns in file order, keeping
 * integers directly and the reward column only as an index that the q_reward getter resolves
 * through GetString when no value has been set.
 */
namespace MU.Data.Config
{
    public class CCarnivalReward : CfgBean
    {
        public static  string  TableName = "q_carnival_reward";
        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        private int _q_point;
        public int q_point
        {
            get { return _q_point; }
            set { _q_point = value; }
        }
        private int idx_q_reward;
        private string _q_reward;
        public string q_reward
        {
            // The index is never cleared, so setting q_reward to null restores the table text.
            get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
            set { _q_reward = value; }
        }
        private int _q_level;
        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }
        private int _q_default;
        public int q_default
        {
            get { return _q_default; }
            set { _q_default = value; }
        }
        protected override  bool reading()
        {
            _q_id = readInt();
            _q_point = readInt();
            // The index read sits between the integer pairs to keep the reader aligned with the
            // column layout.
            idx_q_reward = ReadStringIdx();
            _q_level = readInt();
            _q_default = readInt();
            return true;
        }
    }
}
