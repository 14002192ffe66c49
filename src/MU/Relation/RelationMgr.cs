/*
 * Holds one shared relation network logic and relation model, created on the first GetInstance
 * call. The constructor calls F_Init on the network logic only; the model gets no F_Init call
 * here.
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


namespace MU.Relation{
     public class RelationMgr
    {

        private static RelationMgr _instance ;
        public RelationNetLogic v_net = new RelationNetLogic();
        public RelationModel v_model = new RelationModel();

        private RelationMgr()
        {
            v_net.F_Init();
           
        }

        /// <summary>
        /// The first call builds the instance, so the network logic's F_Init runs once, at that
        /// moment. Later calls return the same object.
        /// </summary>
        public static RelationMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new RelationMgr();
            }
            return _instance;
        }

    }
}
