/*
 * On Awake, if the equipment forge function is open, requests forge load data and HuLing data
 * through the bag manager's equipment network logic; otherwise it sends nothing.
 */
using Core.MVC;
using MU.Bag;
using UnityEngine;
using MU.Scence.Battle;
using MU.Manager;
using MU.Tool;
using MU.UI;
using MU.Data;
using MU.Scence.GameLogin;
using MU.Define;
using MU.Data.Config;
using Core.Panel;

namespace MU.UI
{
    public class ForgeUpgradeView : View
    {
        protected override void Awake()
        {
            base.Awake();
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.EquipForge))
            {
                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqForgeLoadDefineMessage();
                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqHuLingMessage();
            }
        }
    }
}
