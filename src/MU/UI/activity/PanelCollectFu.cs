/*
 * Runs the card-flip collect activity tab. Start binds Refresh to the model's CollectFu event,
 * asks the server for the activity state, then draws once from what the model already holds.
 * Refresh rebuilds three pooled widget lists: preview items from activity config, award tiers
 * sized by one global config value, and cards sized by another. It also starts a once-per-second
 * countdown. The countdown shares _remaindTime with Refresh, which resets it on every call; when
 * the count drops below zero both collect windows close and the repeat stops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Common;
using MU.Scence.Battle.Model;
using static Core.MVC.Notifier;
using MU.Define;
using MU.Manager;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI.activity
{
    public class PanelCollectFu : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_LabelRemaindTime;
        [SerializeField]
        private UILabel m_LabelRemaindTimeDes;
        [SerializeField]
        private UILabel m_Price;
        [SerializeField]
        private GameObject m_ShowPrice;
        [SerializeField]
        private GameObject m_EndLabel;
        [SerializeField]
        private UIButton m_PlayInfo;

        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private GameObject m_CardItem;
        [SerializeField]
        private GameObject m_GetItem;

        [SerializeField]
        private GameObject m_ShowItemGrid;
        [SerializeField]
        private GameObject m_CardGrid;
        [SerializeField]
        private GameObject m_AwardGetGrid;

        /// <summary>
        /// Target layout for the card fly-in: slots 0 to 4 land on one row at multiples of
        /// m_OffsetX from this point, and slots 5 and up land on a second row shifted by m_OffsetY.
        /// </summary>
        [SerializeField]
        private Vector3 m_StartPosition;
        [SerializeField]
        private float m_OffsetX;
        [SerializeField]
        private float m_OffsetY;

        [SerializeField]
        private GameObject m_AnimeParent;
        /// <summary>
        /// Refresh puts a new copy under m_AnimeParent for each step the info's FuNum is ahead of
        /// its AnimeTag.
        /// </summary>
        [SerializeField]
        private GameObject m_GetFuAnime;

        //有获取奖励道具,抽卡获取保底东西
        
        private List<GameObject> ShowItemList = new List<GameObject>();
        /// <summary>
        /// These pools only grow and are never destroyed here; each Refresh hides every entry, then
        /// shows again the ones it needs.
        /// </summary>
        private List<GameObject> CardList = new List<GameObject>();
        private List<GameObject> AwardList = new List<GameObject>();

        /// <summary>
        /// Seconds left. Set from LeftSeconds on each Refresh, or to -1 when there is no info,
        /// which makes the first timer tick close the windows.
        /// </summary>
        private int _remaindTime;
        private CollectFuInfo m_CollectFuInfo;

        public PanelCollectFu()
        {

        }

        protected override void Awake()
        {
            base.Awake();
        }

        void Start()
        {
            this.Init(ActivityMgr.GetInstance().V_Model);
            this.BindModel(EM_ActivityEvent.CollectFu, Refresh);

            // The reply is not awaited. The binding above re-renders once the model raises
            // CollectFu, so the Refresh below shows only cached data, or the empty state.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqCollectFuMessage();

            EventDelegate.Add(m_PlayInfo.onClick, OnClickPlayInfo);
            ActivityMgr.GetInstance().V_Model.F_SetCanOpen(true);

            m_CollectFuInfo = ActivityMgr.GetInstance().V_Model.F_GetCollectFuInfo();
            this.Refresh();
        }

        protected override void OnDestroy()
        {
            this.UnBindModel(EM_ActivityEvent.CollectFu, Refresh);
            ActivityMgr.GetInstance().V_Model.F_SetCanOpen(true);
            base.OnDestroy();
        }

        private void Refresh(params object[] agr)
        {
            m_CollectFuInfo = ActivityMgr.GetInstance().V_Model.F_GetCollectFuInfo();
            if (null != this.m_CollectFuInfo)
            {
                _remaindTime = m_CollectFuInfo.LeftSeconds;
                // The IsInvoking check stops repeated Refresh calls from stacking several
                // countdowns; later calls only reset _remaindTime.
                if (!IsInvoking("ShowCollectFuRemaindTime") && null != gameObject)
                {
                    // With zero delay the first tick runs at once and decrements, so the label
                    // first shows LeftSeconds minus one.
                    InvokeRepeating("ShowCollectFuRemaindTime", 0.0f, 1.0f);
                }
            }
            else
            {
                // With no info the first tick takes -1 to -2, clears the label and closes both
                // windows.
                this._remaindTime = -1;
                m_ShowPrice.SetActive(false);

                if (!IsInvoking("ShowCollectFuRemaindTime") && null != gameObject)
                {
                    InvokeRepeating("ShowCollectFuRemaindTime", 0.0f, 1.0f);
                }
            }
            

            if (m_CollectFuInfo != null)
            {
                // A price of zero or less hides the price and shows the end label instead.
                if (m_CollectFuInfo.Price > 0)
                {
                    m_ShowPrice.SetActive(true);
                    m_EndLabel.SetActive(false);
                    m_Price.text = m_CollectFuInfo.Price.ToString();
                }
                else
                {
                    m_ShowPrice.SetActive(false);
                    m_EndLabel.SetActive(true);
                    m_Price.text = string.Empty;
                }
            }


            //获取道具信息
            CActivities tempActivity = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(10137);
            string tempStrItemShowAward = tempActivity.q_items_show;
            // The string holds entries split by ';', each with three '_'-separated numbers passed
            // as int, long, int to F_RefreshItem; "1_5_0;2_10_1;" gives two entries plus an empty
            // one that is skipped.
            if (string.IsNullOrEmpty(tempStrItemShowAward))
            {
                if (ShowItemList.Count > 0)
                {
                    for (int i = 0; i < ShowItemList.Count; i++)
                    {
                        ShowItemList[i].SetActive(false);
                    }
                }
            }
            else
            {
                //获取道具信息长度
                string[] tempStrArray = tempStrItemShowAward.Split(new char[] { ';' });
                if (ShowItemList.Count < tempStrArray.Length)
                {
                    for (int i = ShowItemList.Count; i < tempStrArray.Length; i++)
                    {
                        GameObject item = NGUITools.AddChild(m_ShowItemGrid, m_ItemPrefab);
                        ShowItemList.Add(item);
                        item.SetActive(false);
                    }
                }

                for (int i = 0; i < ShowItemList.Count; i++)
                {
                    ShowItemList[i].SetActive(false);
                }

                for (int i = 0; i < tempStrArray.Length; i++)
                {
                    // An empty entry gets no refresh, so its slot keeps the hidden state set just
                    // above. An entry with fewer than three fields, or a non-number, throws and
                    // ends the rest of Refresh.
                    if (string.IsNullOrEmpty(tempStrArray[i]))
                        continue;
                    string[] tempItemInfo = tempStrArray[i].Split(new char[] { '_' });
                    ShowItemList[i].GetComponent<CollectFuItem>().F_RefreshItem(int.Parse(tempItemInfo[0]), long.Parse(tempItemInfo[1]), int.Parse(tempItemInfo[2]));
                }
                if (null != m_ShowItemGrid)
                {
                    m_ShowItemGrid.GetComponent<UIGrid>().Reposition();
                    m_ShowItemGrid.GetComponent<UIGrid>().repositionNow = true;
                }
            }

            if (null == m_CollectFuInfo)
            {
                if (AwardList.Count > 0)
                {
                    for (int i = 0; i < AwardList.Count; i++)
                    {
                        AwardList[i].SetActive(false);
                    }
                }
            }
            else
            {
                //默认奖励
                CGlobal tempDefaultAward = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1321);
                // The config value is the number of award tiers; m_CollectFuInfo.AwardList must
                // hold at least that many strings.
                if(AwardList.Count < tempDefaultAward.q_int_value)
                {
                    for(int i = AwardList.Count; i < tempDefaultAward.q_int_value; i++)
                    {
                        GameObject item = NGUITools.AddChild(m_AwardGetGrid, m_GetItem);
                        AwardList.Add(item);
                        item.SetActive(false);
                    }
                }

                for (int i = 0; i < AwardList.Count; i++)
                {
                    AwardList[i].SetActive(false);
                }

                //翻牌后获取的道具
                for (int i = tempDefaultAward.q_int_value - 1; i >= 0; i--)
                {
                    AwardList[tempDefaultAward.q_int_value - i - 1].SetActive(true);

                    CollectFuGetItem tempItem = AwardList[tempDefaultAward.q_int_value - i - 1].GetComponent<CollectFuGetItem>();
                    tempItem.F_SetDescSprite("fanpaijifu_000" + (i + 6));
                    tempItem.F_SetItemInfo(m_CollectFuInfo.AwardList[i].Split(new char[] { ',' }));
                    // A tier counts as got only if it is below FuNum and its 1-based number is
                    // within the model's anime tag. With FuNum 2 and tag 1, only tier 0 is marked.
                    if (i < m_CollectFuInfo.FuNum && (i + 1) <= ActivityMgr.GetInstance().V_Model.F_GetAnimeTag())
                    {
                        tempItem.F_SetIsGet(true);
                    }
                    else
                    {
                        tempItem.F_SetIsGet(false);
                    }

                    tempItem.F_Refresh();
                }
                
                if (null != m_AwardGetGrid)
                {
                    m_AwardGetGrid.GetComponent<UIGrid>().Reposition();
                    m_ShowItemGrid.GetComponent<UIGrid>().repositionNow = true;
                }
            }


            //抽卡结果
            if (null == m_CollectFuInfo)
            {
                if (CardList.Count > 0)
                {
                    for (int i = 0; i < CardList.Count; i++)
                    {
                        CardList[i].SetActive(false);
                    }
                }
                return;
            }
            else
            {
                //抽卡背景数量
                CGlobal tempCardCnt = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1320);
                if(CardList.Count < tempCardCnt.q_int_value)
                {
                    for(int i = CardList.Count; i < tempCardCnt.q_int_value; i++)
                    {
                        GameObject item = NGUITools.AddChild(m_CardGrid, m_CardItem);
                        CardList.Add(item);
                        item.SetActive(false);
                    }
                }

                for (int i = 0; i < CardList.Count; i++)
                {
                    CardList[i].SetActive(false);
                }

                //刷新抽卡后的状态
                for (int i = 0; i < tempCardCnt.q_int_value; i++)
                {
                    // Id is 1-based and picks the slot, so entries may come in any order; Id 3
                    // always lands in CardList[2].
                    int tempIndex = m_CollectFuInfo.Card[i].Id - 1;
                    CardList[tempIndex].SetActive(true);

                    CollectFuCardItem tempItem = CardList[tempIndex].GetComponent<CollectFuCardItem>();                    
                    tempItem.F_SetNum(m_CollectFuInfo.Card[i].Id);
                    tempItem.F_RefreshCardItem(m_CollectFuInfo.Card[i].State, m_CollectFuInfo.Card[i].Award);

                    // This runs once per card and raises AnimeTag each time it fires, so one
                    // collect animation plays per card until AnimeTag reaches FuNum. FuNum 2 with
                    // AnimeTag 0 plays tag 0 (suffix 6), then tag 1 (suffix 7), then stops; FuNum
                    // above 3 plays none.
                    if(m_CollectFuInfo.FuNum > m_CollectFuInfo.AnimeTag && m_CollectFuInfo.FuNum <= 3)
                    {
                        GameObject temp = NGUITools.AddChild(m_AnimeParent, m_GetFuAnime);
                        GetFuAnime tempitem = temp.GetComponent<GetFuAnime>();
                        tempitem.F_SetFuLabel("fanpaijifu_000" + (m_CollectFuInfo.AnimeTag + 6));
                        tempitem.F_SetAnimeTag(m_CollectFuInfo.AnimeTag);
                        temp.SetActive(true);
                        tempitem.Play();
                        m_CollectFuInfo.AnimeTag++;
                    }

                    if (m_CollectFuInfo.isPlay)
                    {
                        // Cards start stacked at m_StartPosition and animate out. Slot 7, for
                        // example, targets start plus (2 × m_OffsetX, m_OffsetY).
                        CardList[tempIndex].transform.localPosition = m_StartPosition;
                        
                        if (tempIndex < 5)
                        {
                            tempItem.F_SetAni(m_StartPosition, m_StartPosition + new Vector3(0.0f + tempIndex * m_OffsetX, 0.0f, 0.0f));
                        }
                        else
                        {
                            tempItem.F_SetAni(m_StartPosition, m_StartPosition + new Vector3(0.0f + (tempIndex - 5) * m_OffsetX, 0.0f + m_OffsetY, 0.0f));
                        }
                    }
                   
                }

                if (m_CollectFuInfo.isPlay)
                {
                    // Animations start only after every card has its target, going over slots 0 to
                    // count-1 rather than by Id. When isPlay is false, the grid lays the cards out
                    // instead.
                    for (int i = 0; i < tempCardCnt.q_int_value; i++)
                    {
                        CardList[i].GetComponent<CollectFuCardItem>().PlayAni();
                    }
                }
                else
                {
                    if (null != m_CardGrid)
                    {
                        m_CardGrid.GetComponent<UIGrid>().Reposition();
                    }
                }
                
            }
            
        }

        private void ShowCollectFuRemaindTime()
        {
            if (gameObject == null)
                return;
            this._remaindTime--;
            // Below zero, both the info popup and the main window close and the repeat is
            // cancelled; a later Refresh can start it again.
            if (this._remaindTime < 0)
            {
                m_LabelRemaindTime.text = string.Empty;
                m_LabelRemaindTimeDes.text = Localization.Get("design_flop_time_desc2");
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinCollectFuInfo);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinCollectFu);
                CancelInvoke("ShowCollectFuRemaindTime");
                return;
            }

            m_LabelRemaindTime.text = Util.RoudTiemTextForSecs(_remaindTime);
        }

        private void OnClickPlayInfo()
        {
            // Opens the info popup, which the countdown above closes again when time runs out.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCollectFuInfo, true, null, true, false, false);
        }
    }
}
