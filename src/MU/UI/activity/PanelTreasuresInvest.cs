/*
 * A tab panel that lists treasure-invest entries in a scroll list, shows the player's gold and
 * lets the player buy the investment once. Start builds the rows from the activity model's invest
 * table in ascending id order and binds three activity events. When rows load, OnInitItem attaches
 * each row's view to its invest id in m_Items, so later events can refresh views by id. Buying
 * checks gold against a global config value, asks for confirmation, then sends a purchase request.
 * The model's reply arrives through the bound events, which refresh the rows, the gold label and
 * the bought mark.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.UI.Base;
using MU.Define;
using MU.Data.Config;
using MU.Manager;
using MU.Data.Net;
using MU.Scence.Battle;

namespace MU.UI.activity
{
    public class PanelTreasuresInvest : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_CurGoldLabel;
        [SerializeField]
        private ScrollItemList m_ScrollItemList;
        [SerializeField]
        private UISprite m_HasInvestSpr;
        [SerializeField]
        private UISprite m_HasInvestSpr_d;
        [SerializeField]
        private UIButton m_InvestBtn;

        /// <summary>
        /// Maps an invest id to the view last shown for it; filled only in OnInitItem.
        /// </summary>
        private Dictionary<int, TreasuresInvestItemView> m_Items = new Dictionary<int, TreasuresInvestItemView>();
        /// <summary>
        /// Invest ids in ascending order; a row's index is its position here.
        /// </summary>
        private List<int> m_InvestKeys = new List<int>();

        /// <summary>
        /// Copy of the model's bought flag, read by OnClickInvestBtn.
        /// </summary>
        private bool m_HasInvest;

        public PanelTreasuresInvest()
            : base() { }

        void Start()
        {
            // Clears this feature's tab dot once the panel starts.
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_TreasuresInvest, false);

            m_ScrollItemList.F_Init();

            // Rows are filled lazily through OnInitItem, so the callback must be set before
            // InitItems resets them.
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            InitItems();

            Init(ActivityMgr.GetInstance().V_Model);

            BindModel(EM_ActivityEvent.TreasuresInvestInfos, OnInvestInfos);
            BindModel(EM_ActivityEvent.SingleTreasuresInvestInfo, OnSingleInvestInfo);
            BindModel(EM_ActivityEvent.TreasuresInvestEnd, OnInvestEnd);

            RefreshInvestMark();
        }

        void OnEnable()
        {
            // Unity calls OnEnable on every activation, while Start runs once, so the gold label
            // is refreshed each time the panel is shown.
            InitInfo();
        }

        /// <summary>
        /// Reuses a cached view when the id is already known on this row's object; otherwise the row's
        /// TreasuresInvestItemView is refreshed and cached. Indexes past the key count are ignored.
        /// </summary>
        void OnInitItem(GameObject go, int iIndex)
        {
            if (iIndex < m_InvestKeys.Count)
            {
                int investId = m_InvestKeys[iIndex];
                InvMonthGoodInfo info = ActivityMgr.GetInstance().V_Model.F_GetTreasuresInvestInfo(investId);
                if (info != null)
                {
                    if (m_Items.ContainsKey(investId) && m_Items[investId].gameObject == go)
                    {
                        m_Items[investId].F_Refresh(info);
                    }
                    else
                    {
                        TreasuresInvestItemView itemView = go.GetComponent<TreasuresInvestItemView>();
                        if (null != itemView)
                        {
                            itemView.F_Refresh(info);
                            m_Items[investId] = itemView;
                        }
                    }
                }
            }
        }

        private void InitItems()
        {
            // With no invests the method returns and leaves m_InvestKeys as it was; OnInvestInfos
            // calls it again while m_Items is empty.
            if (ActivityMgr.GetInstance().V_Model.V_TreasuresInvests.Count < 1)
            {
                return;
            }

            m_InvestKeys = new List<int>(ActivityMgr.GetInstance().V_Model.V_TreasuresInvests.Keys);
            // Keys {30, 10, 20} become rows 10, 20, 30.
            m_InvestKeys.Sort();

            int centerIdx = 0;
            for (int i = 0; i < m_InvestKeys.Count; ++i)
            {
                m_ScrollItemList.F_ResetItem(i, true);

                // Searches for a row with status 1 while centerIdx is still 0, so a match at row 0
                // does not end the search: statuses [1, 0, 1] give centerIdx 2.
                if (centerIdx == 0)
                {
                    InvMonthGoodInfo itemInfo = ActivityMgr.GetInstance().V_Model.F_GetTreasuresInvestInfo(m_InvestKeys[i]);
                    if (null != itemInfo)
                    {
                        if (itemInfo.status == 1)
                        {
                            centerIdx = i;
                        }
                    }
                }
            }

            m_ScrollItemList.F_UpdateItemList();

            // Scrolls to the chosen row from a TimerHeap callback queued with 100 as its first
            // argument, after the list update above.
            TimerHeap.AddTimer(100, 0, () =>
            {
                m_ScrollItemList.F_ChangeIndex(centerIdx);
            });
        }

        private void InitInfo()
        {
            m_CurGoldLabel.text = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD).ToString();
        }

        private void RefreshInvestMark()
        {
            m_HasInvest = ActivityMgr.GetInstance().V_Model.V_HasTreasuresInvest;

            m_InvestBtn.gameObject.SetActive(!m_HasInvest);

            if (m_HasInvest)
            {
                // Only the _d sprite is shown once invested; otherwise both sprites are hidden and
                // the invest button shows.
                m_HasInvestSpr.gameObject.SetActive(false);
                m_HasInvestSpr_d.gameObject.SetActive(true);
            }
            else
            {
                m_HasInvestSpr_d.gameObject.SetActive(false);
                m_HasInvestSpr.gameObject.SetActive(false);
            }
        }

        #region Net Notifier

        private void OnInvestInfos(params object[] args)
        {
            // Builds the rows here if Start found no invests, since data may arrive later.
            if (0 == m_Items.Count)
            {
                InitItems();
            }
            foreach (var item in m_Items.Values)
            {
                item.F_RefreshState();
            }

            InitInfo();
            RefreshInvestMark();
        }

        private void OnSingleInvestInfo(params object[] args)
        {
            if (args.Length < 1)
            {
                return;
            }

            // args[0] must be a boxed int; an id with no view in m_Items is ignored.
            int investId = (int)args[0];

            if (m_Items.ContainsKey(investId))
            {
                m_Items[investId].F_RefreshState();
            }
        }

        private void OnInvestEnd(params object[] args)
        {
            // Shows a one-button alert whose text comes from system message 230002; if the message
            // is missing, the alert is shown without calling F_Refresh.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, (view) =>
            {
                SystemOneAlert systemTip = view as SystemOneAlert;
                if (systemTip != null)
                {
                    CSystemmessage msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(230002);
                    if (msg != null)
                    {
                        systemTip.F_Refresh(msg.q_system_message, string.Empty);
                    }
                }
            }, (t, b) =>
            { }, true, false);

            foreach (var item in m_Items.Values)
            {
                item.F_RefreshState();
            }

            InitInfo();
            RefreshInvestMark();

            // Moves the list back to the first row after the investment ends.
            m_ScrollItemList.F_ChangeIndex(0);
        }

        #endregion

        #region Click Event

        public void OnClickInvestBtn()
        {
            // Does nothing once bought.
            if (!m_HasInvest)
            {
                int tipId = 1400;
                CGlobal invest = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1015);
                if (null != invest)
                {
                    // The price is the q_int_value of global config 1015; if that entry is
                    // missing, the click does nothing.
                    int needGold = invest.q_int_value;

                    if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) < needGold)
                    {
                        // Not enough gold opens the buy-gold panel and stops before any
                        // confirmation.
                        UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType type, object[] args)
                        {
                        }, false);
                        return;
                    }

                    // Shows a confirmation with the gold price; OnClickInvestDone runs only when
                    // the player confirms.
                    DiamondTip.OnDiamondTipShow(OnClickInvestDone, 0, string.Empty, needGold, 0, tipId, EM_Property.GOLD, false, false);
                }
            }
        }

        private void OnClickInvestDone()
        {
            // Sends the purchase request; the result arrives through the bound events.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqBuyTreasuresInvestInfos();
        }

        public void OnClickLookBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTreasuresInvestTip, true, null, true, false, false);
        }

        #endregion
    }
}
