/*
 * Holds one row of the table named by TableName as a CfgBean with five integer columns and four
 * text columns. reading() fills them in a fixed, interleaved order. Integers are stored directly,
 * while text columns keep an index and are resolved through GetString whenever the property is
 * read, unless a non-null value has been set.
 */
namespace MU.Data.Config
{
    public class CMiracleislandBase: CfgBean
    {
        public static string TableName = "q_miracleisland_base";
        private int _q_id;
        private int _q_groups;
		private int idx_q_typename;
		private string _q_typename;
        private int _q_typeid;
        private int _q_dungeonid;
		private int idx_q_goal;
		private string _q_goal;
		private int idx_q_rewards;
		private string _q_rewards;
		private int idx_q_reward_show;
		private string _q_reward_show;
        private int _q_challenge;

        public int q_id
        {
           get { return _q_id; }
           set { _q_id = value; }
        }
        public int q_groups
        {
           get { return _q_groups; }
           set { _q_groups = value; }
        }
        public string q_typename
        {
           get { return _q_typename == null ? GetString(idx_q_typename) : _q_typename; }
           set { _q_typename = value; }
        }
        public int q_typeid
        {
           get { return _q_typeid; }
           set { _q_typeid = value; }
        }
        public int q_dungeonid
        {
           get { return _q_dungeonid; }
           set { _q_dungeonid = value; }
        }
        public string q_goal
        {
           get { return _q_goal == null ? GetString(idx_q_goal) : _q_goal; }
           set { _q_goal = value; }
        }
        public string q_rewards
        {
           // q_rewards and q_reward_show have separate indexes, so setting an override on one
           // leaves the other still resolving through GetString.
           get { return _q_rewards == null ? GetString(idx_q_rewards) : _q_rewards; }
           set { _q_rewards = value; }
        }
        public string q_reward_show
        {
           get { return _q_reward_show == null ? GetString(idx_q_reward_show) : _q_reward_show; }
           set { _q_reward_show = value; }
        }
        public int q_challenge
        {
           get { return _q_challenge; }
           set { _q_challenge = value; }
        }
        /// <summary>
        /// Nine reads in all: two integers, one string index, two integers, three string indexes
        /// and a final integer. Returns true without checking any value.
        /// </summary>
        protected override bool reading()
		{
			_q_id= readInt();
			_q_groups= readInt();
			idx_q_typename = ReadStringIdx();
			_q_typeid= readInt();
			_q_dungeonid= readInt();
			idx_q_goal = ReadStringIdx();
			idx_q_rewards = ReadStringIdx();
			idx_q_reward_show = ReadStringIdx();
			_q_challenge= readInt();
	        return true;
		}
    }
}
