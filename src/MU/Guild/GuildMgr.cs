/*
 * Holds one shared guild manager, built on the first GetInstance call and reused after, pairing
 * network logic with a data model; building it initializes the network logic.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Guild
{
    public class GuildMgr
    {
        GuildMgr()
        {
            v_net.F_Init();
        }

        static GuildMgr _instance = null;

        // 逻辑
        public GuildNetLogic v_net = new GuildNetLogic();
        // 数据
        public GuildModel v_model = new GuildModel();

        public static GuildMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new GuildMgr();
            }
            return _instance;
        }
    }
}
