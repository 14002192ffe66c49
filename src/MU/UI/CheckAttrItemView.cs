/*
 * Keeps three red-dot tips in step with the bag: horse, eudemon and talisman attribute items.
 * Start sorts every attribute config into three id lists by q_function. It then subscribes to
 * global item changes, user-model quality and horse events and the bag model's use-info event, and
 * runs all three refreshes once. Each refresh scans its own list and raises its tip at the first
 * held item whose recorded use count is below the config's q_count; if none qualifies, it clears
 * the tip. Each handler runs only the refresh that its item id or owner type concerns.
 */
using System;
using System.Collections.Generic;
using MU.Data.Config;
using Core.MVC;
using MU.Scence.Battle;
using MU.Define;
using MU.Bag;
using MU.Manager;
namespace MU.UI
{
    public class CheckAttrItemView : View
    {
        /// <summary>
        /// Ids of attribute configs whose q_function is 1. InitList fills it once, and
        /// RefreshHorseAttrItem and OnBagItemChange read it.
        /// </summary>
        private List<int> m_HorseAttrItemIds = new List<int>();
        /// <summary>
        /// Ids of attribute configs whose q_function is 2, scanned by RefreshEudemonAttrItem.
        /// </summary>
        private List<int> m_EudemonAttrItemIds = new List<int>();
        /// <summary>
        /// Ids of attribute configs whose q_function is 3, scanned by RefreshTalismanAttrItem.
        /// </summary>
        private List<int> m_TalismanAttrItemIds = new List<int>();

        private void Start()
        {
            // InitList must run before the refreshes below, since they only scan these lists; an
            // empty list leaves its tip cleared whenever its function is open.
            InitList();
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            // Init ties the two BindModel calls that follow to the user model, so its quality and
            // horse-info events reach the handlers.
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_Property.MAGICBOOK_QUALITY, OnEudemonQualityChange);
            BindModel(EM_PlayerEvent.HorseInfoChange, OnHorseLvChange);
            // The bag model's event key is its model name followed by the event name; OnDestroy
            // must build the same string for the removal to match.
            string bindCommand = BagMgr.GetInstance().V_BagModel.GetModelName() + EM_BagEventType.AttrItemUseInfos.ToString();
            BagMgr.GetInstance().V_BagModel.AddEventHandler(bindCommand, OnAttrItemUseInfos);
            // Initial pass, so the tips reflect the bag before any event arrives.
            RefreshHorseAttrItem();
            RefreshEudemonAttrItem();
            RefreshTalismanAttrItem();
        }

        protected override void OnDestroy()
        {
            string bindCommand = BagMgr.GetInstance().V_BagModel.GetModelName() + EM_BagEventType.AttrItemUseInfos.ToString();
            BagMgr.GetInstance().V_BagModel.RemoveEventHandler(bindCommand, OnAttrItemUseInfos);
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
            base.OnDestroy();
        }

        private void InitList()
        {
            // Every attribute config is scanned once, and each id lands in at most one list;
            // q_function values other than 1, 2 or 3 are ignored.
            Dictionary<int, CAttribute> dic = DBMgr.GetInstance().V_BattleExpConfigDB.F_GetAllAttrInfos();
            foreach (var itemId in dic.Values)
            {
                if (itemId.q_function == 1)
                {
                    m_HorseAttrItemIds.Add(itemId.q_id);
                }
                else if (itemId.q_function == 2)
                {
                    m_EudemonAttrItemIds.Add(itemId.q_id);
                }
                else if (itemId.q_function == 3)
                {
                    m_TalismanAttrItemIds.Add(itemId.q_id);
                }
            }
        }

        private void RefreshHorseAttrItem()
        {
            // While the horse function is closed, the tip is neither set nor cleared.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.HorseAttrItem))
            {
                // Without horse info, the loop is skipped and the tip is cleared below, even if
                // items are held.
                if (BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() != null)
                {
                    for (int i = 0; i < m_HorseAttrItemIds.Count; i++)
                    {
                        int itemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_HorseAttrItemIds[i]);
                        // Worked case: holding 3 of an item with q_count 5 and a use count of 5
                        // skips it; with a use count of 4, the tip is raised and the scan stops.
                        if (itemNum > 0)
                        {
                            CAttribute itemConfig = DBMgr.GetInstance().V_BattleExpConfigDB.F_GetAttrInfo(m_HorseAttrItemIds[i]);
                            int useNum = BagMgr.GetInstance().V_BagModel.F_GetAttrItemUseInfo(itemConfig.q_id);
                            if (useNum < itemConfig.q_count)
                            {
                                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HasHorseAttrItem, true);
                                return;
                            }
                        }
                    }
                }
                // Reached only when no held item in the list still has uses left.
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HasHorseAttrItem, false);
            }
        }

        private void RefreshEudemonAttrItem()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.EudemonAttrItem))
            {
                // The property is cast to int; at 0 or below, the loop is skipped and the tip is
                // cleared.
                int eudmonQuality = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.MAGICBOOK_QUALITY);
                if (eudmonQuality > 0)
                {
                    for (int i = 0; i < m_EudemonAttrItemIds.Count; i++)
                    {
                        int itemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_EudemonAttrItemIds[i]);
                        if (itemNum > 0)
                        {
                            CAttribute itemConfig = DBMgr.GetInstance().V_BattleExpConfigDB.F_GetAttrInfo(m_EudemonAttrItemIds[i]);
                            // An item counts only when its q_step does not exceed the current
                            // quality, e.g. q_step 3 qualifies at quality 3 or 5 but not at 2.
                            if (itemConfig.q_step <= eudmonQuality)
                            {
                                int useNum = BagMgr.GetInstance().V_BagModel.F_GetAttrItemUseInfo(itemConfig.q_id);
                                if (useNum < itemConfig.q_count)
                                {
                                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HasEudemonAttrItem, true);
                                    return;
                                }
                            }
                        }
                    }
                }
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_HasEudemonAttrItem, false);
            }
        }

        private void RefreshTalismanAttrItem()
        {
            // This refresh tests openness by EM_FunctionType rather than an EM_QFunction id, and
            // it has no other precondition before the scan.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Talisman))
            {
                for (int i = 0; i < m_TalismanAttrItemIds.Count; i++)
                {
                    int itemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_TalismanAttrItemIds[i]);
                    if (itemNum > 0)
                    {
                        CAttribute itemConfig = DBMgr.GetInstance().V_BattleExpConfigDB.F_GetAttrInfo(m_TalismanAttrItemIds[i]);
                        int useNum = BagMgr.GetInstance().V_BagModel.F_GetAttrItemUseInfo(itemConfig.q_id);
                        if (useNum < itemConfig.q_count)
                        {
                            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_TalismanAttrItem, true);
                            return;
                        }
                    }
                }
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_TalismanAttrItem, false);
            }
        }

        private void OnBagItemChange(params object[] args)
        {
            // The item id is read from the third argument, so events with fewer than three
            // arguments are ignored.
            if (args.Length > 2)
            {
                int itemId = (int)args[2];
                // The eudemon list is tested first; since an id is in at most one list, at most
                // one refresh runs per event.
                if (m_EudemonAttrItemIds.Contains(itemId))
                {
                    RefreshEudemonAttrItem();
                }
                else if (m_HorseAttrItemIds.Contains(itemId))
                {
                    RefreshHorseAttrItem();
                }
                else if (m_TalismanAttrItemIds.Contains(itemId))
                {
                    RefreshTalismanAttrItem();
                }
            }
        }

        private void OnEudemonQualityChange(params object[] args)
        {
            RefreshEudemonAttrItem();
        }

        private void OnHorseLvChange(params object[] args)
        {
            RefreshHorseAttrItem();
        }

        private void OnAttrItemUseInfos(params object[] args)
        {
            // The first argument selects the owner type: 0 refreshes horse, 1 eudemon and 2
            // talisman; any other value refreshes nothing.
            if (args.Length > 0)
            {
                int ownType = (int)args[0];
                if (ownType == 0)
                {
                    RefreshHorseAttrItem();
                }
                else if (ownType == 1)
                {
                    RefreshEudemonAttrItem();
                }
                else if (ownType == 2)
                {
                    RefreshTalismanAttrItem();
                }
            }
        }
    }
}
