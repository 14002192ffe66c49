/*
 * Panel listing one reward entry per configured item string for the activity mapped to
 * EM_FunctionType.KaiFu_Fightpower, along with the player's own rank and value. Start builds the
 * entries before the base Start. InitItems reads the activity data from the model and the entry
 * strings from the activity config, refreshes each entry, and then calls RefreshData. If the data
 * was missing at Start, the first RefreshData that finds an empty list builds the entries, and
 * m_IsInitingItems keeps the two methods from calling each other in a loop.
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
    public class PanelKaiFuFightpower : PanelKaiFuRewardBase
    {
        [SerializeField]
        private GameObject m_KaiFuItemPrefab;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_MyFightpowerLabel;
        [SerializeField]
        private UILabel m_MyRankLabel;

        /// <summary>
        /// Filled only by InitItems; an empty list tells RefreshData that the entries are not built
        /// yet.
        /// </summary>
        private List<KaiFuFightpowerItemView> m_ItemList = new List<KaiFuFightpowerItemView>();
        private bool m_IsInitingItems = false;

        /// <summary>
        /// Resolved through the model on each access, not cached.
        /// </summary>
        protected override int ACTIVITY_ID
        {
            get
            {
                return ActivityMgr.GetInstance().V_Model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_Fightpower);
            }
        }

        protected override void Start()
        {
            InitItems();

            base.Start();
        }

        /// <summary>
        /// Tells the activity window, if open, which page is showing.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            WinKaiFuActivity win = (WinKaiFuActivity)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKaiFuActivity);
            if (null != win)
            {
                win.F_SetCurPage(EM_KaiFuPage.Fightpower);
            }
        }

        private void InitItems()
        {
            ResActivityAwardPanelMessage data = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(ACTIVITY_ID);
            // Without data, no entries are built and RefreshData is not called; a later
            // RefreshData retries.
            if (data == null)
            {
                return;
            }
            
            CActivities info = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITY_ID);
            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.q_items_show))
                {
                    // Entries are comma separated and empty ones are skipped, so "a,,b" gives two
                    // entries.
                    string[] showItems = info.q_items_show.Split(new char[] { ',' });
                    for (int i = 0; i < showItems.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(showItems[i]))
                        {
                            GameObject item = Object.Instantiate(m_KaiFuItemPrefab);
                            if (null != item)
                            {
                                item.SetActive(true);
                                item.transform.parent = m_Grid.transform;
                                item.transform.localScale = Vector3.one;
                                item.transform.localPosition = Vector3.zero;
                                KaiFuFightpowerItemView kaifuItem = item.GetComponent<KaiFuFightpowerItemView>();
                                if (kaifuItem != null)
                                {
                                    // Each entry gets its raw string and the data, then the
                                    // activity id its events and claim request use.
                                    kaifuItem.F_Refresh(showItems[i], data);
                                    kaifuItem.F_SetActivityId(ACTIVITY_ID);
                                    m_ItemList.Add(kaifuItem);
                                }
                            }
                        }
                    }
                    // Way items are set up only when q_items_show is non-empty.
                    InitWayItems(info.q_ways);
                }
            }
            m_Grid.Reposition();

            // RefreshData does not call InitItems again from here, even if no entry component was
            // found.
            m_IsInitingItems = true;
            RefreshData(data);
            m_IsInitingItems = false;
        }

        protected override void RefreshData(ResActivityAwardPanelMessage data)
        {
            // When InitItems runs from here, it ends with its own RefreshData using the model's
            // data. This call then continues with the passed data, so the labels end up from that.
            if (m_ItemList.Count == 0 && !m_IsInitingItems)
            {
                InitItems();
            }
            base.RefreshData(data);
            //自己排名
            if (data.myRank < 0)
            {
                // A negative rank shows the kaifu_NotIn_Rank text, 0 shows kaifu_Miss, and a
                // positive rank such as 5 is formatted into kaifu_LvReward_Rank.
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
            //自己战力值
            if (data.myRankValue == -1)
            {
                // Only -1 and -2 are special. Any other value, including other negatives, is shown
                // as a plain number.
                m_MyFightpowerLabel.text = Localization.Get("kaifu_NotIn_Rank");
            }
            else if (data.myRankValue == -2)
            {
                m_MyFightpowerLabel.text = Localization.Get("kaifu_Miss");
            }
            else
            {
                m_MyFightpowerLabel.text = data.myRankValue.ToString();
            }
        }

        /// <summary>
        /// Opens the rank window and, in the callback passed to F_ShowWin, sets its rank type to 1.
        /// </summary>
        public void OnLookRankList()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSingleRank, true, delegate(BaseWindow v)
            {
                WinSingleRank win = v as WinSingleRank;
                if (null != win)
                {
                    win.F_SetRankType(1);
                }
            }, true, false, false);
        }
    }
}
