/*
 * Shows the level-ranking page of the kaifu window: reward item views built from the activity
 * config, plus the player's rank and level. Items are built in Start from the cached activity
 * info. If the info was not cached then, RefreshData builds them when the base class's
 * KaiFuInfoChange handler delivers the info while the list is still empty. InitItems ends by
 * calling RefreshData under the m_InitingItems flag, so the labels are filled at once without
 * RefreshData re-entering InitItems. Enabling the panel marks LvRank as the window's current page.
 */
using System;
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
    public class PanelUpLvRanking : PanelKaiFuRewardBase
    {
        [SerializeField] protected GameObject m_KaiFuItemPrefab;
        [SerializeField] protected UIGrid m_Grid;
        [SerializeField] protected UILabel m_MyLvLabel;
        [SerializeField] protected UILabel m_MyRankLabel;

        private List<KaiFuItemView> m_ItemList = new List<KaiFuItemView>();
        /// <summary>
        /// Set only around the RefreshData call inside InitItems. It keeps an empty item list from
        /// making the two methods call each other repeatedly.
        /// </summary>
        private bool m_InitingItems;

        protected override int ACTIVITY_ID
        {
            get { return ActivityMgr.GetInstance().V_Model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_LvRank); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            var win = (WinKaiFuActivity) UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKaiFuActivity);
            if (null != win)
            {
                win.F_SetCurPage(EM_KaiFuPage.LvRank);
            }
        }

        protected override void Start()
        {
            // Items are built before base.Start binds KaiFuInfoChange, using whatever info is
            // already cached.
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
                // Comma separated; an empty entry, as in "a,,b", creates no view.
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
                            KaiFuItemView itemView = go.GetComponent<KaiFuItemView>();
                            if (itemView != null)
                            {
                                itemView.F_Refresh(itemGroup[i], info);
                                itemView.F_SetActivityId(ACTIVITY_ID);
                                m_ItemList.Add(itemView);
                            }
                        }
                    }
                }
                // Way items exist only when q_items_show is present.
                this.InitWayItems(cfg.q_ways);
            }
            m_Grid.Reposition();
            // The flag is set around this call, so RefreshData skips InitItems even when no views
            // were added, e.g. with an empty q_items_show.
            m_InitingItems = true;
            this.RefreshData(info);
            m_InitingItems = false;
        }


        protected override void RefreshData(ResActivityAwardPanelMessage data)
        {
            if (m_ItemList.Count == 0 && !m_InitingItems)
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

            // -1 shows the not-in-rank text and -2 the kaifu_Miss text. Any other value, zero
            // included, is formatted into kaifu_LvReward_MyLv, e.g. 80 fills its placeholder with
            // 80.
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
                m_MyLvLabel.text = string.Format(Localization.Get("kaifu_LvReward_MyLv"), data.myRankValue);
            }
        }

        public void OnLookRankList()
        {
            // Opens the single-rank window and sets rank type 2 on it in the callback.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSingleRank, true, v =>
            {
                WinSingleRank _win = v as WinSingleRank;
                if (null != _win)
                {
                    _win.F_SetRankType(2);
                }
            });
        }
    }
}
