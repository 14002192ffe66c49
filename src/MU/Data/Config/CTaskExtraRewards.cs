/*
 * Holds one row of the extra task rewards table, filled by reading() through the CfgBean base.
 * Numbers go straight into their fields, while each text column keeps only an index that the
 * getter resolves through GetString. If a string has been assigned through the setter, the getter
 * returns that string instead of doing the lookup.
 */
namespace MU.Data.Config
{
    public class CTaskExtraRewards : CfgBean
    {
        private int _q_id;
        private int _q_level;
        private int idx_q_rewards_goods;
        private string _q_rewards_goods;
        private int idx_q_rewards_goods_banner;
        private string _q_rewards_goods_banner;

        public CTaskExtraRewards()
        {
        }

        public static string TableName = "q_task_extra_rewards"; 

        // id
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

        // 任务等级
        public int q_level
        {
            get
            {
                return _q_level;
            }
 

            set
            {
                _q_level = value;
            }
        }

        // 任务奖品
        public string q_rewards_goods
        {
            get
            {
                // Only a null backing string falls through to GetString. reading() sets only the
                // index and never clears _q_rewards_goods, so a string assigned through the setter
                // still wins after a later reading().
                return _q_rewards_goods == null ? GetString(idx_q_rewards_goods) : _q_rewards_goods;
            }
 

            set
            {
                _q_rewards_goods = value;
            }
        }

        // 任务用资源
        public string q_rewards_goods_banner
        {
            get
            {
                return _q_rewards_goods_banner == null ? GetString(idx_q_rewards_goods_banner) : _q_rewards_goods_banner;
            }
 

            set
            {
                _q_rewards_goods_banner = value;
            }
        }

        protected override bool reading()
        {
            _q_id = readInt();
            _q_level = readInt();
            idx_q_rewards_goods = ReadStringIdx();
            idx_q_rewards_goods_banner = ReadStringIdx();
            return true;
        }

    }
}
