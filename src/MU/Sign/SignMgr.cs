/*
 * Keeps one lazily created pair of sign network logic and sign model.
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


namespace MU.Sign{
     public class SignMgr
    {

        private static SignMgr _instance ;
        public SignNetLogic v_net = new SignNetLogic();
        public SignModel v_model = new SignModel();

        private SignMgr()
        {
            v_net.F_Init();
           
        }

        /// <summary>
        /// The first call builds the instance, which runs the network logic's F_Init once. Every
        /// later call returns that same object.
        /// </summary>
        public static SignMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SignMgr();
            }
            return _instance;
        }

    }
}
