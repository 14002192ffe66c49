/*
 * Fills the recall activity tab from the activity model's recall info. It shows the recall count,
 * a level-banded list of reward icons taken from the activity config, and a countdown to the
 * recall end time. A repeating invoke ticks the countdown once a second and is cancelled when the
 * time runs out or the panel is destroyed. The buttons check the recall serial number: while it is
 * 0 they show a system tip instead of opening the player list or code window.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.UI.Base;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Define;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Manager;
using MU.UI.Common;
using MU.Common;
using MU.Property;

namespace MU.UI.reward
{
    public class PanelComradesRecall : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UILabel m_RecallNumLabel;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UILabel m_TimeLabel;

        /// <summary>
        /// Icon views are kept between refreshes, so a later refresh reuses existing icons by index
        /// and instantiates new ones only past the end of the list.
        /// </summary>
        List<ItemIconBase> m_ItemList = new List<ItemIconBase>();
        int m_LastTime;
        /// <summary>
        /// Unix-style server time at which the recall ends; it stays 0 until F_Refresh reads a
        /// model, and while it is 0 RefreshLastTime does nothing.
        /// </summary>
        int m_EndTime;
        int m_ActivityId;
        void Start()
        {
            // Clears the function tip for ComradesRecall as soon as the panel starts, then fills
            // the panel.
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.ComradesRecall, false);
            F_Refresh();
        }

        protected override void OnDestroy()
        {
            // Stops the countdown invoke so it cannot fire on a destroyed panel.
            CancelInvoke("RefreshLastTime");
            base.OnDestroy();
        }

        /// <summary>
        /// Reads the text up to the first '&amp;', splits it into ';' level bands of the form
        /// "min-max:items", and fills icons from the first band that holds lv. Items are ','
        /// separated as "id_count_bind_job". For example, "1-50:1001_2_1,1002_5;51-100:2001_1" with
        /// lv 60 skips the first band, matches 51-100 and shows item 2001 with count 1, unbound.
        /// </summary>
        void RefreshItems(string txt, int lv)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            string[] parts = txt.Split('&');
            if (parts.Length > 0)
            {
                txt = parts[0];
            }
            string[] lvItems = txt.Split(';');
            int job = BattleMgr.GetInstance().V_UserModel.V_Job;
            for (int i = 0; i < lvItems.Length; ++i )
            {
                if (string.IsNullOrEmpty(lvItems[i]))
                {
                    continue;
                }
                string[] arr = lvItems[i].Split(':');
                if (arr.Length > 1)
                {
                    // Bands without a '-' range or without a ':' are skipped rather than parsed.
                    string[] lvs = arr[0].Split('-');
                    if (lvs.Length > 1)
                    {
                        int minLv = int.Parse(lvs[0]);
                        int maxLv = int.Parse(lvs[1]);
                        // Both ends are inclusive, so lv 50 matches "1-50" and lv 51 matches
                        // "51-100".
                        if (lv >= minLv && lv <= maxLv)
                        {
                            txt = arr[1];
                            string[] items = txt.Split(',');
                            for (int j = 0; j < items.Length; ++j)
                            {
                                // Fields after the id are optional: a second sets the count, a
                                // third above 0 marks the item bound, and a fourth limits it to
                                // jobs accepted by UtilJob.IsFitJob.
                                string[] itemArr = items[j].Split('_');
                                int arrLen = itemArr.Length;
                                if (arrLen < 1)
                                {
                                    return;
                                }
                                int itemId = int.Parse(itemArr[0]);
                                bool hasNotFiltJob = false;
                                if (arrLen > 3)
                                {
                                    if (!UtilJob.IsFitJob(itemArr[3], job))
                                    {
                                        hasNotFiltJob = true;
                                    }
                                }
                                if (hasNotFiltJob)
                                {
                                    continue;
                                }
                                bool isBind = false;
                                if (arrLen > 2)
                                {
                                    isBind = int.Parse(itemArr[2]) > 0;
                                }
                                // The icon slot is chosen by the item's position j in the band, so
                                // existing icons are shown and refreshed in place instead of being
                                // created again.
                                if (j < m_ItemList.Count)
                                {
                                    m_ItemList[j].V_IsShow = true;
                                    m_ItemList[j].F_Refresh(itemId);
                                    if(arrLen > 1)
                                    {
                                        m_ItemList[j].F_SetNum(int.Parse(itemArr[1]));
                                    }
                                    m_ItemList[j].F_SetBind(isBind);
                                }
                                else
                                {
                                    GameObject go = GameObject.Instantiate(m_ItemPrefab);
                                    if (null != go)
                                    {
                                        go.SetActive(true);
                                        // Parenting under the grid, then resetting scale and
                                        // position, lets m_Grid.Reposition lay the new icon out
                                        // with the others.
                                        go.transform.parent = m_Grid.transform;
                                        go.transform.localScale = Vector3.one;
                                        go.transform.localPosition = Vector3.zero;
                                        ItemIconBase icon = go.GetComponent<ItemIconBase>();
                                        if (null != icon)
                                        {
                                            icon.F_Refresh(itemId);
                                            if (arrLen > 1)
                                            {
                                                icon.F_SetNum(int.Parse(itemArr[1]));
                                            }
                                            icon.F_SetBind(isBind);
                                            m_ItemList.Add(icon);
                                        }
                                    }
                                }
                            }
                            // Only the first matching band is used; later bands that also contain
                            // lv are never read.
                            break;
                        }
                    }
                }
            }
            // Runs even when no band matched, so the grid layout matches whatever icons exist.
            m_Grid.Reposition();
        }

        void SetTimeTxt(int endTime)
        {
            string txt = string.Empty;
            // Seconds left until the end time; for example, an end of 1000 with server time 940
            // gives 60, formatted by Util.RoudTiemTextForSecs.
            int delta = endTime - BattleMgr.V_ServerTime;
            if (delta <= 0)
            {
                // Once the time is up, the repeating tick is stopped and the label shows the ended
                // text instead of a countdown.
                CancelInvoke("RefreshLastTime");
                txt = Localization.Get("kaifu_HasEnd");
            }
            else
            {
                txt += Util.RoudTiemTextForSecs(delta);
            }
            m_TimeLabel.text = txt;
        }

        void RefreshLastTime()
        {
            if (m_EndTime > 0)
            {
                SetTimeTxt(m_EndTime);
            }
        }

        public void F_Refresh()
        {
            // Without recall info nothing is shown and no countdown starts.
            CRecallInfo model = ActivityMgr.GetInstance().V_Model.V_RecallInfo;
            if (null == model)
            {
                return;
            }
            m_ActivityId = model.V_RecallActivityId;
            m_RecallNumLabel.text = string.Format(Localization.Get("design_recallNum"), model.V_RecallNum);
            CActivities cfg = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(m_ActivityId);
            if (null != cfg && !string.IsNullOrEmpty(cfg.q_items_show))
            {
                // The reward band is chosen by the model's world level, not by the player's own
                // level.
                RefreshItems(cfg.q_items_show, model.V_WorldLv);
            }
            m_EndTime = model.V_RecallEndTime;
            SetTimeTxt(m_EndTime);
            // The repeating tick starts only when time remains; if the end has already passed, the
            // single SetTimeTxt call above has already shown the ended text.
            if (BattleMgr.V_ServerTime < m_EndTime)
            {
                InvokeRepeating("RefreshLastTime", 0f, 1f);
            }
        }

        public void OnLookRecallList()
        {
            CRecallInfo model = ActivityMgr.GetInstance().V_Model.V_RecallInfo;
            if (null == model)
            {
                return;
            }
            // A serial number of 0 blocks both the player list and the code window and shows the
            // system tip from message config 201026 instead.
            if (model.V_RecallSN == 0)
            {
                CSystemmessage sysCfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(201026);
                if (null != sysCfg)
                {
                    object[] data = { sysCfg.q_system_message };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, data);
                }
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinRecallPlayerList);
            }
        }

        public void OnShowRecallCode()
        {
            CRecallInfo model = ActivityMgr.GetInstance().V_Model.V_RecallInfo;
            if (null == model)
            {
                return;
            }
            // Uses the same serial-number check and tip as OnLookRecallList, but opens the recall
            // code window when a serial number exists.
            if (model.V_RecallSN == 0)
            {
                CSystemmessage sysCfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(201026);
                if (null != sysCfg)
                {
                    object[] data = { sysCfg.q_system_message };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, data);
                }
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinRecallCodeMessage);
            }
        }

        public void OnClickLookBtn()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinComradRecallTip);
        }
    }
}
