/*
 * Lazily created single instance bundling the job promotion network logic and data model. The
 * first GetInstance call also registers the network events.
 */
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle {
    public class PromotionMgr {

        static PromotionMgr _instance;

        private PromotionMgr() { 
            // Field initializers run before the constructor body, so V_net already exists here.
            V_net.F_InitEvent();
        }

        public static PromotionMgr GetInstance() {
            if (_instance == null) {
                _instance = new PromotionMgr();
            }
            return _instance;
        }

        /// <summary>
        /// 转职网络控制器
        /// </summary>
        public PromotionNetLogic V_net = new PromotionNetLogic();

        /// <summary>
        /// 转职数据模型
        /// </summary>
        public PromotionJobModel V_model = new PromotionJobModel();
    
    }
}
