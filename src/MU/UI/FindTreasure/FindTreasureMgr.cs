/*
 * Supplies the single find-treasure manager, created on the first GetInstance call and reused
 * afterwards, which bundles network logic and a data model and sets up the logic's events once
 * during construction.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using MU.UI.FindTreasure;

namespace MU.UI.FindTreasure
{
    public class FindTreasureMgr
    {
        static FindTreasureMgr _instance = null;

        // 逻辑
        public FindTreasureNetLogic v_net = new FindTreasureNetLogic();
        // 数据
        public FindTreasureModel v_model = new FindTreasureModel();

        FindTreasureMgr()
        {
            v_net.F_InitEvent();
        }

        public static FindTreasureMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FindTreasureMgr();
            }
            return _instance;
        }


    }

}
