/*
 * Panel for the activity mapped to EM_FunctionType.KaiFu_Gem. It lists one reward entry per string
 * in the activity config's q_items_show and shows the player's gem rank and level. Entries are
 * built in Start from the model's activity data, or later by the first RefreshData that finds the
 * list empty. InitItems finishes by calling RefreshData, and m_IsInitingItems stops that call from
 * starting InitItems again. Each entry gets the activity id, so its own event handling and claim
 * request point at this activity.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Data.Net;
using MU.Manager;
using MU.Data.Config;
using Core.Panel;

namespace MU.UI.kaifu
{
    public class PanelKaiFuGem : PanelKaiFuRewardBase
    {
        [SerializeField]
        private GameObject m_KaiFuItemPrefab;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_GemLvLabel;
        [SerializeField]
        private UILabel m_GemRankLabel;

        private List<KaiFuGemItemView> m_ItemList = new List<KaiFuGemItemView>();
        private bool m_IsInitingItems = false;

        /// <summary>
        /// Looked up by function type on every access, so InitItems and every entry use the model's
        /// current mapping.
        /// </summary>
        protected override int ACTIVITY_ID
        {
            get
            {
                return ActivityMgr.GetInstance().V_Model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_Gem);
            }
        }

        /// <summary>
        /// Marks the gem page as current in the activity window when that window exists.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            WinKaiFuActivity win = (WinKaiFuActivity)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKaiFuActivity);
            if (null != win)
            {
                win.F_SetCurPage(EM_KaiFuPage.Gem);
            }
        }
        
        /// <summary>
        /// Entries are built before base.Start runs.
        /// </summary>
        protected override void Start()
        {
            InitItems();

            base.Start();
        }

        private void InitItems()
        {
            // Missing data leaves the list empty, so the next RefreshData call tries again.
            ResActivityAwardPanelMessage data = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(ACTIVITY_ID);
            if (data == null)
            {
                return;
            }
            
            CActivities info = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITY_ID);
            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.q_items_show))
                {
                    // Example: "x,y," yields the entries "x" and "y"; the trailing empty piece is
                    // skipped.
                    string[] showItems = info.q_items_show.Split(new char[] { ',' });
                    for (int i = 0; i < showItems.Length; i++)
                    {
                        // Each non-empty string becomes a prefab copy under the grid. Only copies
                        // carrying KaiFuGemItemView are refreshed and added to the list.
                        if (!string.IsNullOrEmpty(showItems[i]))
                        {
                            GameObject item = Object.Instantiate(m_KaiFuItemPrefab);
                            if (null != item)
                            {
                                item.SetActive(true);
                                item.transform.parent = m_Grid.transform;
                                item.transform.localScale = Vector3.one;
                                item.transform.localPosition = Vector3.zero;
                                KaiFuGemItemView kaifuItem = item.GetComponent<KaiFuGemItemView>();
                                if (kaifuItem != null)
                                {
                                    kaifuItem.F_Refresh(showItems[i], data);
                                    kaifuItem.F_SetActivityId(ACTIVITY_ID);
                                    m_ItemList.Add(kaifuItem);
                                }
                            }
                        }
                    }
                    // The way list is initialised only when item strings exist.
                    InitWayItems(info.q_ways);
                }
            }
            m_Grid.Reposition();

            // If no entry component was found, RefreshData does not call InitItems again from here.
            m_IsInitingItems = true;
            // finally clears the flag even when RefreshData throws, so a later refresh can still
            // rebuild an empty list.
            try
            {
                RefreshData(data);
            }
            finally
            {
                m_IsInitingItems = false;
            }
        }

        protected override void RefreshData(ResActivityAwardPanelMessage data)
        {
            // Both conditions are needed: an empty list triggers the lazy build, and the flag
            // blocks re-entry while InitItems is refreshing.
            if (m_ItemList.Count == 0 && !m_IsInitingItems)
            {
                InitItems();
            }
            base.RefreshData(data);
            //自己排名
            if (data.myRank < 0)
            {
                // Rank below 0 shows kaifu_NotIn_Rank, rank 0 shows kaifu_Miss, and other ranks
                // are formatted, e.g. 3 into kaifu_LvReward_Rank.
                m_GemRankLabel.text = Localization.Get("kaifu_NotIn_Rank");
            }
            else if (data.myRank == 0)
            {
                m_GemRankLabel.text = Localization.Get("kaifu_Miss");
            }
            else
            {
                m_GemRankLabel.text = string.Format(Localization.Get("kaifu_LvReward_Rank"), data.myRank);
            }
            //自己宝石等级
            if (data.myRankValue == -1)
            {
                m_GemLvLabel.text = Localization.Get("kaifu_NotIn_Rank");
            }
            else if (data.myRankValue == -2)
            {
                m_GemLvLabel.text = Localization.Get("kaifu_Miss");
            }
            else
            {
                // Values other than -1 and -2 are formatted as a level through
                // kaifu_LvReward_MyLv; for example, 12 passes 12 to the format.
                m_GemLvLabel.text = string.Format(Localization.Get("kaifu_LvReward_MyLv"), data.myRankValue);
            }
        }

        /// <summary>
        /// Opens the rank window and sets rank type 101 in the callback passed to F_ShowWin.
        /// </summary>
        public void OnLookRankList()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSingleRank, true, delegate(BaseWindow v)
            {
                WinSingleRank win = v as WinSingleRank;
                if (null != win)
                {
                    win.F_SetRankType(101);
                }
            }, true, false, false);
        }
    }
}
