/*
 * Sets the EquipPurify red-dot tip by whether any worn equipment can afford its next purify step
 * from the bag. If the function is already open, the check runs once in Start; otherwise the view
 * binds to the function-open model and runs the check when that binding fires with the function
 * open. The check walks the worn equipment and skips some kinds, as well as pieces that cannot
 * purify or have finished purifying. For each remaining piece, it looks up the next-level cost on
 * two purify tracks. The tip is raised at the first affordable cost; otherwise it is cleared.
 */
using System;
using System.Collections.Generic;
using MU.Data.Config;
using Core.MVC;
using MU.Scence.Battle;
using MU.Define;
using MU.Bag;
using MU.Manager;
using MU.Property;
namespace MU.UI
{
    public class CheckEquPurifyView : View
    {
        private void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.EquipPurify))
            {
                CheckCanPurify();
            }
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.EquipPurify, OnFunctionOpen);
            }
        }

        private void SetCanPurify(bool val)
        {
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.EquipPurify, val);
        }

        /// <summary>
        /// q_consume is read as "itemId_count": for "1001_5" it returns true only if the bag holds
        /// at least 5 of item 1001. A null config, an empty string or a value with no underscore
        /// returns false.
        /// </summary>
        private bool IsCastEnough(CEquipPromote cfg)
        {
            if (cfg != null && !string.IsNullOrEmpty(cfg.q_consume))
            {
                var datas = cfg.q_consume.Split('_');
                if (datas.Length > 1)
                {
                    int itemId = int.Parse(datas[0]);
                    int count = int.Parse(datas[1]);
                    int itemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
                    if (itemNum >= count)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void CheckCanPurify()
        {
            Dictionary<EM_EquWearType, CEquipItem> dicItem = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            // With no equipment worn, the tip is cleared at once.
            if (dicItem.Count < 1)
            {
                SetCanPurify(false);
                return;
            }
            // Equipment whose q_kind is in this list never counts toward the tip.
            List<int> hideType = new List<int> { 11, 12, 9, 10 };
            foreach (var item in dicItem.Values)
            {
                if (hideType.Contains(item.V_Cfg.q_kind))
                {
                    continue;
                }
                var eqpCfg = item.V_Cfg;
                if (eqpCfg == null)
                {
                    continue;
                }
                if (!item.F_CanPurify())
                {
                    continue;
                }
                if (item.F_HasPurifyOver())
                {
                    continue;
                }
                // Each track's config is for the level after the current one; track 2 is checked
                // only when track 1 is not affordable.
                var cfg1 = DBMgr.GetInstance().V_ItemConfigDB.F_GetEquipPurifyInfo(eqpCfg.q_kind, 1, item.V_EquPurifyLv1 + 1);
                if (IsCastEnough(cfg1))
                {
                    SetCanPurify(true);
                    return;
                }
                var cfg2 = DBMgr.GetInstance().V_ItemConfigDB.F_GetEquipPurifyInfo(eqpCfg.q_kind, 2, item.V_EquPurifyLv2 + 1);
                if (IsCastEnough(cfg2))
                {
                    SetCanPurify(true);
                    return;
                }
            }
            SetCanPurify(false);
        }

        private void OnFunctionOpen(params object[] args)
        {
            // The check runs only if the function reports open when the event arrives.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.EquipPurify))
            {
                CheckCanPurify();
            }
        }
    }
}
