/*
 * Panel for the activity mapped to EM_FunctionType.KaiFu_Guild. It lists one reward entry per
 * configured item string and shows the player's guild name and level. Start builds the entries;
 * InitItems uses the model's activity data and the activity config, refreshes each entry, and then
 * calls RefreshData under the m_IsInitingItems guard. If the data was missing at Start, the first
 * RefreshData with an empty list builds the entries. The name label is taken from guildName, while
 * -1 and -2 in myRankValue replace both labels with fixed texts.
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
    public class PanelKaiFuGuild : PanelKaiFuRewardBase
    {
        [SerializeField]
        private GameObject m_KaiFuItemPrefab;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_MyGuildLvLabel;
        [SerializeField]
        private UILabel m_MyGuildNameLabel;

        private List<KaiFuGuildItemView> m_ItemList = new List<KaiFuGuildItemView>();
        private bool m_IsInitingItems = false;

        /// <summary>
        /// Resolved from the model on each read rather than stored.
        /// </summary>
        protected override int ACTIVITY_ID
        {
            get
            {
                return ActivityMgr.GetInstance().V_Model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_Guild);
            }
        }

        /// <summary>
        /// Reports the guild page as current to the activity window when it is open.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            WinKaiFuActivity win = (WinKaiFuActivity)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKaiFuActivity);
            if (null != win)
            {
                win.F_SetCurPage(EM_KaiFuPage.Guild);
            }
        }

        /// <summary>
        /// InitItems runs before base.Start.
        /// </summary>
        protected override void Start()
        {
            InitItems();

            base.Start();
        }

        /// <summary>
        /// Returns early when the model has no data for the activity, leaving the list empty for a
        /// later RefreshData to fill.
        /// </summary>
        private void InitItems()
        {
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
                    // Splitting on ',' and skipping empty pieces gives one entry per non-empty
                    // string.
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
                                KaiFuGuildItemView kaifuItem = item.GetComponent<KaiFuGuildItemView>();
                                if (kaifuItem != null)
                                {
                                    kaifuItem.F_Refresh(showItems[i], data);
                                    kaifuItem.F_SetActivityId(ACTIVITY_ID);
                                    m_ItemList.Add(kaifuItem);
                                }
                            }
                        }
                    }
                    // Way items depend on q_items_show being non-empty, like the entries.
                    InitWayItems(info.q_ways);
                }
            }
            m_Grid.Reposition();

            // RefreshData does not call InitItems again from here, even if no entry component was found.
            m_IsInitingItems = true;
            RefreshData(data);
            m_IsInitingItems = false;
        }

        protected override void RefreshData(ResActivityAwardPanelMessage data)
        {
            // An empty list outside InitItems triggers a build. The labels are then written again
            // below from the passed data.
            if (m_ItemList.Count == 0 && !m_IsInitingItems)
            {
                InitItems();
            }
            base.RefreshData(data);
            //公会名称
            if (!string.IsNullOrEmpty(data.guildName))
            {
                // The part after the first '.' is shown: "12.Alpha" gives "Alpha", "a.b.c" gives
                // "b", and a name without a dot is shown whole. An empty name leaves the label as
                // it was.
                string[] guildInfo = data.guildName.Split(new char[] { '.' });
                if (guildInfo.Length > 1)
                {
                    m_MyGuildNameLabel.text = guildInfo[1];
                }
                else
                {
                    m_MyGuildNameLabel.text = data.guildName;
                }
            }
            //公会等级
            if (data.myRankValue == -1)
            {
                // -1 and -2 overwrite both labels, including any name set just above.
                m_MyGuildLvLabel.text = Localization.Get("kaifu_NotInGuild");
                m_MyGuildNameLabel.text = Localization.Get("kaifu_NotInGuild");
            }
            else if (data.myRankValue == -2)
            {
                m_MyGuildLvLabel.text = Localization.Get("kaifu_Miss");
                m_MyGuildNameLabel.text = Localization.Get("kaifu_Miss");
            }
            else
            {
                // Other values, including negatives below -2, are formatted through
                // kaifu_LvReward_MyLv.
                m_MyGuildLvLabel.text = string.Format(Localization.Get("kaifu_LvReward_MyLv"), data.myRankValue);
            }
        }
    }
}
