/*
 * Lazily created singleton owning one network logic object and one model; the first GetInstance
 * call builds it and initializes the network logic before the model.
 */
using UnityEngine;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class FaceBookMgr
    {
        private static FaceBookMgr _instance = null;

        public FaceBookNetLogic v_net = new FaceBookNetLogic();
        public FaceBookModel v_model  = new FaceBookModel();

        private FaceBookMgr()
        {
            v_net.F_Init();
            v_model.F_Init();
        }

        public static FaceBookMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FaceBookMgr();
            }
            return _instance;
        }

    }
}
