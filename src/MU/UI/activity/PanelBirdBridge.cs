/*
 * Shows a donation activity tab with three parts: a progress bar fed by server data, a reward list
 * chosen by world level and job, and two donate buttons. One button pays an amount taken from the
 * VIP model and the other pays goods. Awake requests the panel data. Start binds model events,
 * requests the world level, wires the buttons, starts a one-second timer for the remaining-time
 * label and draws whatever data the model already holds. Event handlers reread the model's stored
 * server message, and world-level changes rebuild the reward list. OnDestroy removes the timer,
 * the four model bindings and the world-level handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using Notifier = Core.MVC.Notifier;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Tool;
using Core.Panel;
using MU.Common;
using MU.Scence.Battle.Model;
using global::Scence.Battle;
using Core.Timer;
using MU.Bag;
using MU.UI;

namespace MU.UI.activity
{
    public class PanelBirdBridge : Core.Panel.BaseTabPanel
    {
        #region 序列化属性
        [SerializeField]
        private UIButton m_BtnHowToPlay;
        [SerializeField]
        private UIButton m_BtnDiamondDonate;
        [SerializeField]
        private UIButton m_BtnGoodsDonate;
        [SerializeField]
        private UILabel m_TxtActivityRemainTime;
        [SerializeField]
        private QixiDonateProgressView m_donateProgressBar;
        [SerializeField]
        private UIGrid m_ShowRewardNodes;
        [SerializeField]
        private UILabel m_TxtDiamondComsume;
        [SerializeField]
        private UILabel m_TxtGoodsComsume;
        [SerializeField]
        private UIDonateShowReward m_ShowRewardPrefab;
        [SerializeField]
        private UISprite m_DonateGoodsIcon;
        #endregion
        #region 非序列化属性
        /// <summary>
        /// Reward views currently under the grid. F_UpdateShowRewards destroys them all and
        /// rebuilds the list from scratch. The list is created in Start, before the world-level
        /// handler that rebuilds it is bound.
        /// </summary>
        List<UIDonateShowReward> m_showRewards;
        /// <summary>
        /// Handle of the remaining-time timer; OnDestroy deletes it only when the handle is
        /// non-zero.
        /// </summary>
        private uint m_UpdateRemainTimer;
        #endregion

        #region 方法
        protected override void Awake()
        {
            // Sent before Start. Until the reply arrives, the model's server data can be null,
            // which every handler below checks before using it.
            QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiDonatePanelMessage();
        }
        protected override void OnDestroy()
        {
            if (m_UpdateRemainTimer > 0)
            {
                TimerHeap.DelTimer(m_UpdateRemainTimer);
                m_UpdateRemainTimer = 0;
            }
            UnBindModel(EM_QixiActivityEvent.ResetQixiDonateServerData, F_OnResetQixiDonateData);
            UnBindModel(EM_QixiActivityEvent.UpdateQixiDonateLiveness, F_UpdateQixiDonateLiveness);
            UnBindModel(EM_QixiActivityEvent.BackQixiDonateReward, F_BackQixiDonateReward);
            UnBindModel(EM_QixiActivityEvent.EnougthDonateGoodsStateChanged, F_EnougthDonateGoodsStateChanged);
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandleEx(EM_PlayerEvent.WorldLevelChange, F_WorldLevelChange);
            base.OnDestroy();
        }
        void Start()
        {
            this.m_showRewards = new List<UIDonateShowReward>();
            Init(QixiActivityMgr.F_GetInstance().V_Model);
            BindModel(EM_QixiActivityEvent.ResetQixiDonateServerData, F_OnResetQixiDonateData);
            BindModel(EM_QixiActivityEvent.UpdateQixiDonateLiveness, F_UpdateQixiDonateLiveness);
            BindModel(EM_QixiActivityEvent.BackQixiDonateReward, F_BackQixiDonateReward);
            BindModel(EM_QixiActivityEvent.EnougthDonateGoodsStateChanged, F_EnougthDonateGoodsStateChanged);
            BattleMgr.GetInstance().V_UserModel.AddEventHandlerEx(EM_PlayerEvent.WorldLevelChange, F_WorldLevelChange);
            // The reward list is not built directly in Start. It stays empty until the
            // WorldLevelChange event triggered by this request arrives.
            BattleMgr.GetInstance().V_NetLogic.F_ReqWorldLevel();

            EventDelegate.Add(m_BtnHowToPlay.onClick, F_OnClickHowToPlay);
            EventDelegate.Add(m_BtnDiamondDonate.onClick, F_OnClickDiamondDonate);
            EventDelegate.Add(m_BtnGoodsDonate.onClick, F_OnClickGoodsDonate);
            m_UpdateRemainTimer = TimerHeap.AddTimer(0, 1000, F_UpdateReTimemainTime);
            // Draws immediately from data the model may already hold, and returns early if the
            // reply to Awake's request has not arrived.
            F_OnResetQixiDonateData();
        }
        private void F_WorldLevelChange(object[] arg1) { 
            F_UpdateShowRewards();
        }
        private void F_EnougthDonateGoodsStateChanged(params object[] arg1) {
            // The red mark child of the goods button mirrors the model's flag for whether enough
            // donate goods are held.
            m_BtnGoodsDonate.transform.FindChild("red_mark").gameObject.SetActive(QixiActivityMgr.F_GetInstance().V_Model.V_EnougthDonateGoods);
        }
        private void F_UpdateQixiDonateLiveness(object[] arg1) {
            ResQixiDonatePanelMessage msg = QixiActivityMgr.F_GetInstance().V_Model.V_QixiDonateServerData;
            if (msg == null)
                return;

            m_donateProgressBar.F_UpdateData(msg);
        }
        private void F_BackQixiDonateReward(object[] arg1) {
            ResQixiDonatePanelMessage msg = QixiActivityMgr.F_GetInstance().V_Model.V_QixiDonateServerData;
            if (msg == null)
                return;

            m_donateProgressBar.F_UpdateData(msg);
            // The first event argument is unboxed as an int and used as the index for the click
            // effect, so this event must carry an int there.
            m_donateProgressBar.F_PlayClickEffect((int)arg1[0]);
        }
        private void F_OnResetQixiDonateData(params object[] arg1)
        {
            ResQixiDonatePanelMessage msg = QixiActivityMgr.F_GetInstance().V_Model.V_QixiDonateServerData;
            if (msg == null)
                return;

            m_donateProgressBar.F_UpdateData(msg);

            F_EnougthDonateGoodsStateChanged();

            // Shows the same amount that F_OnClickDiamondDonate later checks against the player's
            // property and sends.
            int count = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetQixiDonateDiamondComsume();
            m_TxtDiamondComsume.text = count.ToString();

            CPackItem goods = QixiActivityMgr.F_GetInstance().V_Model.F_GetDonateGoods();
            if (goods != null)
                m_TxtGoodsComsume.text = goods.V_Num.ToString();

            // The sprite name is set to "null" and then the atlas is switched to a fixed item icon
            // resource, so the icon does not depend on the donate goods read above.
            m_DonateGoodsIcon.spriteName = "null";
            string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, "i100058");
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_DonateGoodsIcon, iconPath);
        }
        private void F_UpdateShowRewards()
        {
            CActivities activity = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(10171);
            List<CPackItem> tmp = new List<CPackItem>();
            if (activity != null && !string.IsNullOrEmpty(activity.q_items_show))
            {
                // As parsed: entries separated by semicolons, each in the form min-max|items;
                // items separated by underscores, each in the form id#count#bind#job. Example:
                // "1-50|1001#2#1#0;51-99|1002#1#0#3" at world level 60 yields only item 1002, and
                // only for job 3. Parts with too few fields are skipped. Non-numeric fields make
                // int.Parse throw.
                string[] rewards = activity.q_items_show.Split(';');
                int worldLevel = BattleMgr.GetInstance().V_UserModel.m_iWorldLevel;
                foreach (string reward in rewards)
                {
                    if (reward.Split('|').Length < 2)
                        continue;

                    string levelstr = reward.Split('|')[0];
                    if (levelstr.Split('-').Length < 2)
                        continue;

                    int levelmin = int.Parse(levelstr.Split('-')[0]);
                    int levelmax = int.Parse(levelstr.Split('-')[1]);

                    // Both bounds are inclusive. If several ranges match the world level, the
                    // items of all of them are added.
                    if (worldLevel >= levelmin && worldLevel <= levelmax)
                    {
                        string[] items = reward.Split('|')[1].Split('_');
                        foreach (string item in items)
                        {
                            string[] infos = item.Split('#');
                            if (infos.Length < 4)
                                continue;

                            int itemId = int.Parse(infos[0]);
                            int itemCount = int.Parse(infos[1]);
                            int itemBinding = int.Parse(infos[2]);
                            int itemOccupation = int.Parse(infos[3]);

                            // A job of 0 shows the item to every job.
                            if (BattleMgr.GetInstance().V_UserModel.V_Job != itemOccupation && itemOccupation != 0)
                                continue;

                            CPackItem cp = new CPackItem(itemId);
                            cp.V_IsBind = itemBinding;
                            cp.V_Num = itemCount;
                            tmp.Add(cp);
                        }
                    }
                }
            }

            // Every earlier view is destroyed before new ones are instantiated from the prefab.
            // Views whose prefab copy lacks UIDonateShowReward stay under the grid but are not
            // tracked in the list.
            for (int i = 0; i < m_showRewards.Count; ++i)
            {
                Destroy(m_showRewards[i].gameObject);
            }

            m_showRewards.Clear();

            for (int i = 0; i < tmp.Count; ++i)
            {
                GameObject showRewardNode = GameObject.Instantiate(m_ShowRewardPrefab.gameObject);
                if (null != showRewardNode)
                {
                    showRewardNode.SetActive(true);
                    showRewardNode.transform.parent = m_ShowRewardNodes.transform;
                    showRewardNode.transform.localScale = Vector3.one;
                    showRewardNode.transform.localPosition = Vector3.zero;
                    UIDonateShowReward showReward = showRewardNode.GetComponent<UIDonateShowReward>();
                    if (showReward != null)
                    {
                        showReward.F_Refresh(tmp[i]);
                        showReward.F_SetNum(tmp[i].V_Num);
                        showReward.F_SetBind(tmp[i].V_IsBind > 0);
                        m_showRewards.Add(showReward);
                    }
                }
            }
            // Repositions the grid now and also sets repositionNow.
            m_ShowRewardNodes.Reposition();
            m_ShowRewardNodes.repositionNow = true;
        }
        private void F_OnClickGoodsDonate()
        {
            // The checks run in order: the activity is open, enough goods are held (otherwise the
            // tip shows ways to obtain them), and at least one bag slot is free. Passing all three
            // sends 0, where the other donate button sends its cost.
            if (!QixiActivityMgr.F_GetInstance().V_Model.F_CheckInQixiDonateActivity())
            {
                F_ShowSystemMessage(277008);
                return;
            }

            if (!QixiActivityMgr.F_GetInstance().V_Model.V_EnougthDonateGoods)
            {
                UtilTip.F_ShowTip(QixiActivityMgr.F_GetInstance().V_Model.F_GetDonateGoods(), EM_ItemTipType.WaysForAchieving);
                return;
            }

            if (BagMgr.GetInstance().V_BagModel.F_GetPackSpace() < 1)
            {
                F_ShowSystemMessage(277002);
                return;
            }

            QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiDonateMessage(0);
        }
        private void F_OnClickDiamondDonate()
        {
            if (!QixiActivityMgr.F_GetInstance().V_Model.F_CheckInQixiDonateActivity())
            {
                F_ShowSystemMessage(277008);
                return;
            }

            if (BagMgr.GetInstance().V_BagModel.F_GetPackSpace() < 1)
            {
                F_ShowSystemMessage(277002);
                return;
            }

            int count = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetQixiDonateDiamondComsume();
            // The cost is compared with the GOLD property. When the player is short, the buy panel
            // opens with an empty callback and nothing is sent.
            if (count > BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD))
            {
                Core.Panel.UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType Type, object[] para)
                {

                }, false);
                return;
            }

            QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiDonateMessage(count);
        }
        private void F_ShowSystemMessage(int id)
        {
            // An unknown message id shows nothing, because a null config is skipped.
            CSystemmessage sysInfo = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(id);
            if (sysInfo != null)
            {
                object[] para = { sysInfo.q_system_message };
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, para);
            }
        }
        private void F_UpdateReTimemainTime()
        {
            // These comparisons use Unity's overloaded null check, which also treats a destroyed
            // object as null, so a tick that arrives after destruction does nothing.
            if (null != this && null != this.gameObject) // 只有在两个对象都不为空的时候，才去判断对象是否相等，并且尽量避免这种情况，因为这种情况下unity会去构造一个和这个脚本一模一样的对象
            {
                if (m_TxtActivityRemainTime != null && QixiActivityMgr.F_GetInstance().V_Model.V_QixiDonateServerData != null)
                {
                    m_TxtActivityRemainTime.text = MU.Common.Util.F_CaculateRemainTime(QixiActivityMgr.F_GetInstance().V_Model.V_QixiDonateServerData.activityCloseTime);
                }
            }
        }
        private void F_OnClickHowToPlay()
        {
            // The callback casts its argument to WinAlertRuleDesc and sets the localized rules
            // text only when the cast yields a live object.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinAlertRuleDesc, true, v =>
            {
                WinAlertRuleDesc item = v as WinAlertRuleDesc;
                if (item)
                    item.F_SetContent(Localization.Get("design_qixi_donate_desc"));
            }, true, false, false);
        }
        #endregion
    }
}
