/*
 * Shows the horse-ranking page of the kaifu activity window: a grid of reward item views built
 * from the activity config, plus the player's own rank and horse level. Start builds the items
 * from the cached activity info. If that info is not cached yet, InitItems returns early. The
 * items are then built later, when the base class's KaiFuInfoChange handler passes the info into
 * RefreshData while the list is still empty. The m_InitingItems flag lets InitItems call
 * RefreshData without RefreshData calling InitItems back. Enabling the panel also marks Horse as
 * the owning window's current page.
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
    public class PanelKaiFuHorse : PanelKaiFuRewardBase
    {
        [SerializeField] private GameObject m_KaiFuItemPrefab;
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private UILabel m_HorseLvLabel;
        [SerializeField] private UILabel m_MyRankLabel;

        /// <summary>
        /// Holds one view per non-empty entry of q_items_show. An empty list is what makes
        /// RefreshData try InitItems again.
        /// </summary>
        private List<KaiFuHorseItemView> m_ItemList = new List<KaiFuHorseItemView>();
        /// <summary>
        /// True only while InitItems runs its own RefreshData call. If no views were created
        /// (missing config or empty q_items_show), the list stays empty, and without this flag
        /// RefreshData and InitItems would call each other without end.
        /// </summary>
        private bool m_InitingItems;

        protected override int ACTIVITY_ID
        {
            get { return ActivityMgr.GetInstance().V_Model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_Horse); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            var win = (WinKaiFuActivity) UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKaiFuActivity);
            if (null != win)
            {
                // Recording the page lets the window's tip button open the description for this
                // panel.
                win.F_SetCurPage(EM_KaiFuPage.Horse);
            }
        }

        protected override void Start()
        {
            // Items are built before base.Start binds the KaiFuInfoChange event, using whatever
            // info is already cached for ACTIVITY_ID.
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
                // Entries are comma separated and empty ones are skipped: "a,,b" gives three
                // entries but only two item views.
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
                            KaiFuHorseItemView itemView = go.GetComponent<KaiFuHorseItemView>();
                            if (itemView != null)
                            {
                                itemView.F_Refresh(itemGroup[i], info);
                                itemView.F_SetActivityId(ACTIVITY_ID);
                                m_ItemList.Add(itemView);
                            }
                        }
                    }
                }
                // Way items are built only when q_items_show is present, so a config without it
                // shows no way items either.
                this.InitWayItems(cfg.q_ways);
            }
            m_Grid.Reposition();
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
            // A negative myRank shows the not-in-rank text and zero shows the kaifu_Miss text. A
            // positive value is formatted into kaifu_LvReward_Rank, e.g. 5 fills its placeholder
            // with 5.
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

            // -1 shows the kaifu_NotHaveHorse text and -2 the kaifu_Miss text. Any other value, 0
            // included, is shown as the plain number.
            if (data.myRankValue == -1)
            {
                m_HorseLvLabel.text = Localization.Get("kaifu_NotHaveHorse");
            }
            else if (data.myRankValue == -2)
            {
                m_HorseLvLabel.text = Localization.Get("kaifu_Miss");
            }
            else
            {
                m_HorseLvLabel.text = data.myRankValue.ToString();
            }
        }

        public void OnLookRankList()
        {
            // Opens the single-rank window and, in the callback once it is shown, sets rank type 3
            // on it.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSingleRank, true, v =>
            {
                WinSingleRank _win = v as WinSingleRank;
                if (null != _win)
                {
                    _win.F_SetRankType(3);
                }
            });
        }
    }
}
