/*
 * Groups the ring network logic, ring model, diamond logic and ring activity model and network
 * logic behind one lazily created instance. The private constructor sets them up in a fixed order:
 * F_Init on the network logic, model and activity model, then F_InitEvent on the diamond logic and
 * the activity network logic.
 */
using static Core.MVC.Notifier;
using MU.Define;
using MU.Manager;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;
using MU.Property;


namespace MU.Ring{
     public class RingMgr
    {

        private static RingMgr _instance ;
        public RingNetLogic v_net = new RingNetLogic();
        public RingModel v_model = new RingModel();

        public DiamondLogic v_diamond = new DiamondLogic();
 
        public RingActivityModel v_ringactivity = new RingActivityModel();
        public RingActivityNetLogic v_ringactivitynet = new RingActivityNetLogic();

        private RingMgr()
        {
            v_net.F_Init();
            v_model.F_Init();
            v_ringactivity.F_Init();
            //砖石兑付
            v_diamond.F_InitEvent();
            v_ringactivitynet.F_InitEvent();
        }

        /// <summary>
        /// The first call builds the instance and runs all five setup calls. Every later call
        /// returns that same object.
        /// </summary>
        public static RingMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new RingMgr();
            }
            return _instance;
        }

    }
}
