/*
 * Keeps the VIPInvest and TabDot_VIPInvest operate tips in FunctionOpenMgr's model in step with
 * the player's state. Start either sets up at once or waits for OnFunctionOpen until the VIPInvest
 * function is open; InitEvent then binds activity events and the bag ItemChanged event and runs
 * ChcekDot once. Every handler leads back to ChcekDot, which reads VIP level, invest type, VIP
 * expiry, bag items and gold to set both tips. ChcekDot also attaches or detaches a gold listener
 * on the user model, and m_IsAddGoldEvt tracks it so OnDestroy can release it.
 */
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Data.Net;
using Core.MVC;
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Scence.Battle;
using MU.Bag;
using MU.Manager;
namespace MU.UI
{
    public class CheckVIPInvestView : Core.MVC.View
    {
        /// <summary>
        /// True only while OnGoldChange is registered on the user model; stops a second
        /// registration and skips removal when nothing was added.
        /// </summary>
        private bool m_IsAddGoldEvt = false;

        /// <summary>
        /// Built on first read from global config 16002 and cached in ids. Only the first
        /// '_'-separated part is kept, e.g. "123_5" gives [123]; a missing or empty entry leaves
        /// the list empty, so no bag change triggers a recheck.
        /// </summary>
        private List<int> m_NeedCheckModelIds
        {
            get
            {
                if (ids == null)
                {
                    ids = new List<int>();
                    CGlobal gd = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(16002);
                    if (gd != null && !string.IsNullOrEmpty(gd.q_string_value))
                    {
                        string[] globalArrayValue = gd.q_string_value.Split('_');
                        // int.Parse throws if the first part is not an integer.
                        int id = int.Parse(globalArrayValue[0]);
                        ids.Add(id);

                    }
                }
                return ids;
            }
        }
        private List<int> ids;

        // Use this for initialization
        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.VIPInvest))
            {
                InitEvent();
            }
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                // Binds on VIPInvest, which OnFunctionOpen checks and unbinds.
                BindModel(EM_QFunction.VIPInvest, OnFunctionOpen);
            }
        }

        protected override void OnDestroy()
        {
            if (m_IsAddGoldEvt)//有可能直接关了活动界面,导致事件移不掉
            {
                RemoveGoldEvent();
            }
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            base.OnDestroy();
        }

        private void AddGoldEvent()
        {
            // Add and Remove must build the same key, model name plus "GOLD", for the removal to
            // match the registration.
            string modelPropkey = BattleMgr.GetInstance().V_UserModel.GetModelName() + EM_Property.GOLD.ToString();
            BattleMgr.GetInstance().V_UserModel.AddEventHandler(modelPropkey, OnGoldChange);
            m_IsAddGoldEvt = true;
        }

        private void RemoveGoldEvent()
        {
            string modelPropkey = BattleMgr.GetInstance().V_UserModel.GetModelName() + EM_Property.GOLD.ToString();
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(modelPropkey, OnGoldChange);
            m_IsAddGoldEvt = false;
        }

        private void InitEvent()
        {
            // The activity event bindings below come after Init receives ActivityMgr's model, not
            // the function-open model used in Start.
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.VIPInvestInfos, OnVIPInvestInfos);
            BindModel(EM_ActivityEvent.SingleVIPInvestInfo, OnVIPSingleInvestInfo);
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            ChcekDot();
        }

        /// <summary>
        /// Tip logic: below the needed VIP level the VIPInvest tip is off. For invest type 0 the
        /// result depends on VIP expiry, a bag item of type 98 and gold. Any other type clears the
        /// tab dot and lights VIPInvest only if some invest entry has status 1.
        /// </summary>
        private void ChcekDot()
        {
            if (BattleMgr.GetInstance().V_UserModel.V_VIPLevel < ActivityMgr.GetInstance().V_Model.V_VIPInvestNeedVipLv)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.VIPInvest, false);
            }
            else
            {
                if (ActivityMgr.GetInstance().V_Model.V_VIPInvestType == 0)
                {
                    if (BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsVipOverdue())
                    {
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.VIPInvest, false);
                    }
                    else
                    {
                        long vipOpenGiftBagId = BagMgr.GetInstance().V_BagModel.F_GetItemIDByType(98);
                        // The tip is on for any nonzero id, but the tab dot below is cleared only
                        // when the id is positive.
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.VIPInvest, vipOpenGiftBagId != 0);
                        if (vipOpenGiftBagId > 0)
                        {
                            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_VIPInvest, false);
                        }
                        else
                        {
                            // Only this branch listens for gold, so a gold change while no type-98
                            // item is held runs the check again.
                            if (!m_IsAddGoldEvt)
                            {
                                AddGoldEvent();
                            }
                            bool hasAward = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) > 0;
                            if (hasAward)
                            {
                                // With gold above zero, the tab dot is set true only the first
                                // time, while V_HasShowVIPInvestDot is false; later checks return
                                // early and leave both tips as they were.
                                if (ActivityMgr.GetInstance().V_Model.V_HasShowVIPInvestDot) return;
                                ActivityMgr.GetInstance().V_Model.V_HasShowVIPInvestDot = true;
                            }
                            // With zero gold this clears the tab dot even after the flag was set.
                            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_VIPInvest, hasAward);
                        }
                    }
                }
                else
                {
                    // Other invest types do not read gold, so the listener is dropped.
                    if (m_IsAddGoldEvt)
                    {
                        RemoveGoldEvent();
                    }
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_VIPInvest, false);
                    Dictionary<int, InvestVipExaltedInfo> VIPInvests = ActivityMgr.GetInstance().V_Model.V_VIPInvests;
                    if (VIPInvests.Count > 0)
                    {
                        foreach (InvestVipExaltedInfo item in VIPInvests.Values)
                        {
                            // The first entry with status 1 lights the tip and returns; an empty
                            // dictionary, or one with no such entry, falls through to off.
                            if (item.status == 1)
                            {
                                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.VIPInvest, true);
                                return;
                            }
                        }
                    }
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.VIPInvest, false);
                }
            }
        }

        #region 事件
        void OnVIPInvestInfos(params object[] args)
        {
            ChcekDot();
        }

        void OnVIPSingleInvestInfo(params object[] args)
        {
            ChcekDot();
        }


        void OnFunctionOpen(params object[] args)
        {
            // Stays bound until the function reports open, so notifications that arrive earlier
            // are ignored.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.VIPInvest))
            {
                UnBindModel(EM_QFunction.VIPInvest, OnFunctionOpen);
                InitEvent();
            }
        }

        void OnBagItemChange(params object[] args)
        {
            // The item id is read from index 2, so events with fewer arguments are ignored; the
            // cast throws if that argument is not a boxed int.
            if (args.Length > 2)
            {
                int itemId = (int)args[2];
                if (m_NeedCheckModelIds.Contains(itemId))
                {
                    ChcekDot();
                }
            }
        }

        void OnGoldChange(params object[] args)
        {
            ChcekDot();
        }
        #endregion
    }
}
