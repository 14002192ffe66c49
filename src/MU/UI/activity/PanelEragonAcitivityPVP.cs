/*
 * Drives a cross-server PVP activity panel with two views. The rank view shows a reward grid, the
 * top three names and a countdown. The score view shows the player's score and a scrolling list of
 * score bands, with the player's band highlighted. Start binds OnFresh to the model event, and
 * OnFresh redraws only the view that is active in the hierarchy. OnEnable asks the server for
 * fresh info for each data set already known. Both views share one countdown timer (timeid)
 * through updateRemainTime, which replaces any running timer; OnDestroy removes it.
 */
using System;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle.Model;
using MU.Tool;
using MU.UI.Base;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    public class PanelEragonAcitivityPVP : BaseTabPanel
    {
        #region Const

        /// <summary>
        /// Index of the score band the player's score reaches, or -1 before one is found;
        /// OnFreshScore sets it and OnInitItem reads it to highlight that cell.
        /// </summary>
        private int m_CurIndex = -1;

        #endregion

        #region Serialize

        [SerializeField]
        private UIButton m_btnRank;
        [SerializeField]
        private UIButton m_btnScore;
        [SerializeField]
        private UILabel m_remainTimeSt;
        [SerializeField]
        private GeniusRewardItem m_chargeItem;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel[] m_txtNames;
        [SerializeField]
        private UILabel m_TotalScoreLab;
        [SerializeField]
        private ScrollItemList m_scrollItemList;


        #endregion
        #region normal
        void Start()
        {
            this.Init(ActivityMgr.GetInstance().V_Model);

            // OnFresh runs each time the model raises the cross-server event, so data changes
            // redraw whichever view is open.
            this.BindModel(Define.EM_ActivityEvent.EragonActivityCorssServer, this.OnFresh);

            EventDelegate.Add(m_btnRank.onClick, OnFreshRank);
            EventDelegate.Add(m_btnScore.onClick, OnFreshScore);

            // The list is initialised and its item callback set before OnFresh, because
            // OnFreshScore calls F_UpdateItemList, which fills cells through OnInitItem.
            m_scrollItemList.F_Init();
            m_scrollItemList.F_SetItemLoadCallBack(OnInitItem);

            OnFresh();

        }
        void OnEnable()
        {
            // A request is sent only for data already received, since the activityId comes from
            // that data.
            if (ActivityMgr.GetInstance().V_Model.EragonActivityPVPScoreData != null)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ActivityMgr.GetInstance().V_Model.EragonActivityPVPScoreData.activityId, (byte)ActivityOperateType.ActivityToClient);
            }
            if (ActivityMgr.GetInstance().V_Model.EragonActivityPVPRankData != null)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ActivityMgr.GetInstance().V_Model.EragonActivityPVPRankData.activityId, (byte)ActivityOperateType.ActivityToClient);
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Stops the countdown so its callback no longer runs after the panel is gone.
            if (timeid != 0)
            {
                TimerHeap.DelTimer(timeid);
                timeid = 0;
            }
        }
        public void OnFresh(params object[] pArgs)
        {
            // The hidden view is skipped here; its button click redraws it when shown.
            if (m_Grid.gameObject.activeInHierarchy)
            {
                OnFreshRank();
            }
            if (m_scrollItemList.gameObject.activeInHierarchy)
            {
                OnFreshScore();
            }
        }

        public void OnFreshRank()
        {
            ActivityModel model = ActivityMgr.GetInstance().V_Model;
            var showData = ActivityMgr.GetInstance().V_Model.EragonActivityPVPRankData;

            // No rank data yet: the grid, names and countdown are left as they are.
            if (showData == null)
                return;

            //处理奖励
            if (m_Grid.transform.childCount <= 1) //第一个为模板
            {
                // Reward icons are built only while the grid holds just its first child, so
                // repeated refreshes don't add duplicates; the award list is joined with commas,
                // the group separator refreshAward splits on.
                string rewardstr = string.Join(",", showData.award.ToArray());
                refreshAward(rewardstr);
            }

            //处理前三名名称

            string meStr = BattleMgr.GetInstance().V_UserModel.V_Name;
            // The placeholder text fills any slot without a name, and the second text stands in
            // for the "!" marker.
            string placeStr = Localization.Get("script_PanelEragonAcitivityPVP_desc");
            string robotStr = Localization.Get("script_PanelEragonAcitivityPVP_desc0");

            string[] nameStrArr = new string[3] { placeStr, placeStr, placeStr };
            string tempstr = null;
            // Each label gets the name at its index, the placeholder if the name is missing or
            // empty, or the robot text for "!"; e.g. names ["A", "!"] over three labels give "A",
            // robot text, placeholder.
            for (int i = 0; i < m_txtNames.Length; ++i)
            {
                tempstr = showData.playerName.Count > i ? showData.playerName[i] : null;
                if (String.IsNullOrEmpty(tempstr))
                    tempstr = placeStr;
                else
                    if (tempstr == "!")
                        tempstr = robotStr;

                m_txtNames[i].text = tempstr;
            }

            // The rank view shows the countdown without the extra suffix used by the score view.
            updateRemainTime(showData.remain,true);
        }
        public void OnFreshScore()
        {
            // Reset first so the label reads 0 when there is no score data.
            m_TotalScoreLab.text = "0";

            ActivityModel model = ActivityMgr.GetInstance().V_Model;
            var showData = model.EragonActivityPVPScoreData;

            if (showData == null)
                return;


            m_TotalScoreLab.text = showData.score.ToString();

            // Takes the first band whose lowerBound the score reaches, so the result depends on
            // list order; e.g. bounds [1000, 500, 0] with score 600 give index 1. If none match,
            // m_CurIndex keeps its earlier value.
            for (int i = 0; i < showData.showConfigList.Count; ++i)
            {
                if (showData.score >= showData.showConfigList[i].lowerBound)
                {
                    m_CurIndex = i;
                    break;
                }
            }

            //1、刷新listview
            for (int i = 0; i < showData.showConfigList.Count; ++i)
            {
                // Each cell is reset so F_UpdateItemList reloads it through OnInitItem with
                // current data.
                m_scrollItemList.F_ResetItem(i);
            }
            m_scrollItemList.F_UpdateItemList();
            //2、初始化选中索引
            if (m_CurIndex != -1)
            {
                // Moves the list to the player's band when one was found.
                m_scrollItemList.F_NewChangeIndex(m_CurIndex);
            }

            updateRemainTime(showData.remain,false);
        }
        private void OnInitItem(GameObject go, int iIndex)
        {
            ActivityModel model = ActivityMgr.GetInstance().V_Model;
            var showData = model.EragonActivityPVPScoreData;

            // The list can ask for more cells than there are bands, so extra indices are ignored.
            if(showData == null || iIndex >= showData.showConfigList.Count)
                return;

            var item = showData.showConfigList[iIndex];
            string info;
            // With an upperBound of 9999 the cell gets "lower|config", e.g. "500|x"; otherwise
            // "lower-upper|config", e.g. "100-499|x".
            if (item.upperBound == 9999)
            {
                info = string.Format("{0}|{1}", item.lowerBound, item.config);
            }
            else
            {
                info = string.Format("{0}-{1}|{2}", item.lowerBound, item.upperBound, item.config);
            }
            
            MageScoreCell script = go.GetComponent<MageScoreCell>();
            script.F_Refresh(info, iIndex);
            script.F_SetSelectObjActive(iIndex == m_CurIndex);
        }
        #endregion

        #region others

        /// <summary>
        /// Zero means no countdown timer is registered.
        /// </summary>
        uint timeid = 0;
        long m_RemainTime;
        /// <summary>
        /// Removes any running timer first so only one countdown writes to the label. The time is
        /// in seconds, cast to int for formatting. isRank selects whether the score-only suffix
        /// text is appended.
        /// </summary>
        private void updateRemainTime(long remainTime, bool isRank)
        {
            if (timeid != 0)
            {
                TimerHeap.DelTimer(timeid);
                timeid = 0;
            }
            this.m_RemainTime = remainTime;
            if (m_RemainTime > 0)
            {
                m_remainTimeSt.text = string.Format(Localization.Get("design_mage_desc12"), Util.RoudTiemTextForSecs((int)m_RemainTime), isRank ? string.Empty : Localization.Get("design_mage_desc18"));
                timeid = TimerHeap.AddTimer(0, 1000, () =>
                {
                    // At zero the timer removes itself and clears timeid, leaving the label at its
                    // last text.
                    if (m_RemainTime <= 0)
                    {
                        TimerHeap.DelTimer(timeid);
                        timeid = 0;
                        return;
                    }
                    else
                    {
                        // Decremented before display, so the final tick writes the text for 0
                        // seconds.
                        m_RemainTime--;
                        if (m_remainTimeSt != null && m_RemainTime >= 0)
                        {
                            m_remainTimeSt.text = string.Format(Localization.Get("design_mage_desc12"), Util.RoudTiemTextForSecs((int)m_RemainTime), isRank ? string.Empty : Localization.Get("design_mage_desc18"));
                        }
                    }
                });
            }
        }


        /// <summary>
        /// pInfo holds comma-separated groups of semicolon-separated entries "id_count_bind",
        /// optionally followed by "_job". Each entry needs at least three parts for the parses to
        /// work. An entry with a job part is skipped unless it fits the player's job. Each kept
        /// entry clones the m_chargeItem template into the grid.
        /// </summary>
        private void refreshAward(string pInfo)
        {
            int curJob = BattleMgr.GetInstance().V_UserModel.V_Job;
            int iCurLv = F_GetRewardWorldLevel(pInfo);
            string[] arrExp = pInfo.Split(',');
            for (int i = 0; i < arrExp.Length; i++)
            {
                string[] items = arrExp[i].Split(';');
                for (int j = 0; j < items.Length; j++)
                {
                    string[] row = items[j].Split('_');
                    int itemId = int.Parse(row[0]);
                    int itemCount = int.Parse(row[1]);
                    int bind = int.Parse(row[2]);
                    if (row.Length > 3 && !UtilJob.IsFitJob(row[3], curJob))
                    {
                        continue;
                    }
                    GeniusRewardItem rewardItem = GameObject.Instantiate(m_chargeItem.gameObject).GetComponent<GeniusRewardItem>();
                    m_Grid.AddChild(rewardItem.gameObject.transform);
                    rewardItem.transform.localScale = Vector3.one;
                    rewardItem.gameObject.SetActive(true);
                    rewardItem.F_Refresh(DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId));
                    rewardItem.F_SetNum(itemCount);
                    rewardItem.F_SetBind(bind > 0);
                    // A child count of 2 means this is the first clone after the template, which
                    // gets the special background and effect; later items get the common
                    // background.
                    if (m_Grid.transform.childCount == 2)//此时为第二个
                    {
                        rewardItem.F_SetComonBg(false);
                        rewardItem.F_SetEffectShow(true);
                    }
                    else
                    {
                        rewardItem.F_SetComonBg(true);
                        rewardItem.F_SetEffectShow(false);
                    }
                }
            }
            // Lays out the newly added children.
            m_Grid.Reposition();
        }

        /// <summary>
        /// Splits each comma group on "-" and "|" and reads its first part as a level. Returns the
        /// highest level not above the model's world level, or 0 if none qualifies; e.g. groups
        /// starting "10-" and "50|" with world level 30 give 10.
        /// </summary>
        private int F_GetRewardWorldLevel(string pInfo)
        {
            int iReward = 0;
            string[] arrExp = pInfo.Split(',');
            for (int i = 0; i < arrExp.Length; i++)
            {
                string[] szInfo = arrExp[i].Split(new string[] { "-", "|" }, StringSplitOptions.RemoveEmptyEntries);
                if (szInfo.Length > 1)
                {
                    int iNeedLv = Convert.ToInt32(szInfo[0]);
                    if (ActivityMgr.GetInstance().V_Model.V_MagicianRankWorldLevel>= iNeedLv)
                    {
                        if (iNeedLv > iReward)
                        {
                            iReward = iNeedLv;
                        }
                    }
                }
            }
            return iReward;
        }

        #endregion
    }
}
