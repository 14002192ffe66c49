/*
 * Shows the recharge-ranking page of the kaifu activity window: reward item views built from the
 * activity config, plus the player's rank and recharge value. Start builds the items from the
 * cached activity info and then lets the base class bind for updates. Each later KaiFuInfoChange
 * update goes through RefreshData, which builds the items first if none exist yet. InitItems here
 * does not call RefreshData, so the labels are filled only when the base class's OnRefreshState
 * calls it. Enabling the panel marks Recharge as the window's current page.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Log = global::Debuger;

namespace MU.UI.kaifu
{
    public class PanelKaiFuRecharge : PanelKaiFuRewardBase
    {
        [SerializeField] private GameObject m_KaiFuItemPrefab;
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private UILabel m_MyLvLabel;
        [SerializeField] private UILabel m_MyRankLabel;

        /// <summary>
        /// An empty list means the items are not built yet, and RefreshData retries InitItems then.
        /// Because InitItems never calls back into RefreshData, no guard flag is needed.
        /// </summary>
        private List<KaiFuRechargeItemView> m_ItemList = new List<KaiFuRechargeItemView>();

        protected override int ACTIVITY_ID
        {
            get { return ActivityMgr.GetInstance().V_Model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_Recharge); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            var win = (WinKaiFuActivity) UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKaiFuActivity);
            if (null != win)
            {
                // Lets the window's tip button show the description for this page.
                win.F_SetCurPage(EM_KaiFuPage.Recharge);
            }
        }

        protected override void Start()
        {
            // InitItems runs before base.Start binds KaiFuInfoChange, so it only finds info that
            // is already cached.
            this.InitItems();
            base.Start();
        }

        private void InitItems()
        {
            ResActivityAwardPanelMessage info = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(ACTIVITY_ID);
            if (info == null)
            {
                return;
            }
            CActivities cfg = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITY_ID);
            if (cfg != null && !string.IsNullOrEmpty(cfg.q_items_show))
            {
                // Comma separated; an empty entry, such as the middle of "a,,b", creates no view.
                string[] itemGroup = cfg.q_items_show.Split(',');
                for (int i = 0; i < itemGroup.Length; i++)
                {
                    if (!string.IsNullOrEmpty(itemGroup[i]))
                    {
                        GameObject go = GameObject.Instantiate(m_KaiFuItemPrefab);
                        if (null != go)
                        {
                            go.SetActive(true);
                            go.transform.parent = m_Grid.transform;
                            go.transform.localScale = Vector3.one;
                            go.transform.localPosition = Vector3.zero;
                            KaiFuRechargeItemView itemView = go.GetComponent<KaiFuRechargeItemView>();
                            if (itemView != null)
                            {
                                itemView.F_Refresh(itemGroup[i], info);
                                itemView.F_SetActivityId(ACTIVITY_ID);
                                m_ItemList.Add(itemView);
                            }
                        }
                    }
                }
                this.InitWayItems(cfg.q_ways);
            }
            // The grid is repositioned even when no items were added, e.g. when the config is
            // missing.
            m_Grid.Reposition();
        }


        protected override void RefreshData(ResActivityAwardPanelMessage data)
        {
            // Each update that arrives while the list is empty retries the build, covering a
            // missing config or info that was not cached at Start.
            if (m_ItemList.Count == 0)
            {
                this.InitItems();
            }
            base.RefreshData(data);
            // A negative rank shows the not-in-rank text and zero shows the kaifu_Miss text. A
            // positive rank is formatted into kaifu_LvReward_Rank.
            if (data.myRank < 0)
            {
                m_MyRankLabel.text = Localization.Get("kaifu_NotIn_Rank");
            }
            else if (data.myRank == 0)
            {
                m_MyRankLabel.text = Localization.Get("kaifu_Miss");
            }
            else
            {
                m_MyRankLabel.text = string.Format(Localization.Get("kaifu_LvReward_Rank"), data.myRank);
            }

            // -1 and -2 pick fixed texts. Any other value shows the number, but values at or below
            // zero print "0", so -5 is shown as 0.
            if (data.myRankValue == -1)
            {
                m_MyLvLabel.text = Localization.Get("kaifu_NotIn_Rank");
            }
            else if (data.myRankValue == -2)
            {
                m_MyLvLabel.text = Localization.Get("kaifu_Miss");
            }
            else
            {
                m_MyLvLabel.text = data.myRankValue > 0 ? data.myRankValue.ToString() : "0";
            }
        }

        public void OnLookRankList()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSingleRank, true, v =>
            {
                WinSingleRank _win = v as WinSingleRank;
                if (null != _win)
                {
                    // Rank type 100 is set on the single-rank window in the callback after it
                    // opens.
                    _win.F_SetRankType(100);
                }
            });
        }
    }
}
