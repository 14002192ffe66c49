/*
 * Drives the puppet tab panel from the puppet model. Awake binds seven model events to Refresh
 * handlers, each of which rereads the model and updates one part of the view, then runs every
 * handler once so the panel starts in step with the model. Click handlers open related windows,
 * show alerts or tips, or send requests through the puppet net logic. Those requests change no
 * widget here; that is left to the bound handlers when the model raises its events.
 */
namespace MU.UI.Puppet
{
    using Core.Panel;
    using MU;
    using MU.Bag;
    using MU.Common;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Property;
    using MU.Scence.Battle;
    using MU.Scence.Battle.Model;
    using MU.UI.activity;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PanelPuppet : BaseTabPanel
    {
        [SerializeField]
        private GameObject m_PuppetGainBtn;
        [SerializeField]
        private UILabel m_EndTimeLabel;
        [SerializeField]
        private GameObject m_NoEstablishRoot;
        [SerializeField]
        private GameObject m_NoEstablishScoreRewardDot;
        [SerializeField]
        private GameObject m_AdopterRoot;
        [SerializeField]
        private GameObject m_AdopterScoreRewardDot;
        [SerializeField]
        private UILabel m_EntrustPlayerName;
        [SerializeField]
        private UILabel m_EndTimeTip;
        [SerializeField]
        private UILabel m_SummonOrStopLl;
        [SerializeField]
        private GameObject m_EntrustorRoot;
        [SerializeField]
        private UILabel m_AdopterPlayerName;
        [SerializeField]
        private GameObject m_AutoContinueIcon;
        [SerializeField]
        private UILabel m_TaskFinishProgress;

        protected override void Awake()
        {
            base.Awake();
            base.Init(PuppetMgr.GetInstance().V_Model);
            base.BindModel(EM_PuppetEvent.PuppetGainChange, new Core.MVC.Notifier.StandardDelegate(this.RefreshPuppetGainBtn));
            base.BindModel(EM_PuppetEvent.EntrustEndTimeChange, new Core.MVC.Notifier.StandardDelegate(this.RefreshEndTime));
            base.BindModel(EM_PuppetEvent.ScoreRewardDotUpdate, new Core.MVC.Notifier.StandardDelegate(this.RefreshScoreRewardDot));
            base.BindModel(EM_PuppetEvent.PuppetStatusChange, new Core.MVC.Notifier.StandardDelegate(this.RefreshPuppetStatus));
            base.BindModel(EM_PuppetEvent.ReceiveAutoContinue, new Core.MVC.Notifier.StandardDelegate(this.RefreshAutoContinue));
            base.BindModel(EM_PuppetEvent.TaskFinishProgressUpdate, new Core.MVC.Notifier.StandardDelegate(this.RefreshTaskFinishProgress));
            base.BindModel(EM_PuppetEvent.SummonPuppetStatusChange, new Core.MVC.Notifier.StandardDelegate(this.RefreshSummonStatus));
            // Each handler is run once by hand because the bindings above only react to later
            // events. The handlers ignore their arguments, so empty arrays are enough.
            this.RefreshPuppetGainBtn(new object[0]);
            this.RefreshEndTime(new object[0]);
            this.RefreshScoreRewardDot(new object[0]);
            this.RefreshPuppetStatus(new object[0]);
            this.RefreshAutoContinue(new object[0]);
            this.RefreshTaskFinishProgress(new object[0]);
            this.RefreshSummonStatus(new object[0]);
        }

        /// <summary>
        /// Each time this panel is enabled, the activity window, if it is open, has its gift window
        /// hidden.
        /// </summary>
        private void OnEnable()
        {
            WinActivity winById = (WinActivity) UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinActivity);
            if (winById != null)
            {
                winById.F_ShowGiftWin(false);
            }
        }

        /// <summary>
        /// The item id comes from a global config entry. If the bag holds that item, a two-button
        /// alert asks for confirmation before one unit is used. If it does not, the item's tip is
        /// shown with the ways of obtaining it.
        /// </summary>
        public void OnClickBtnAddTime()
        {
            int q_int_value = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x3cd).q_int_value;
            CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItemByModelId(q_int_value);
            if (item != null)
            {
                // If the system message config is missing, the alert keeps its existing text.
                Action<BaseAlert> onShow = view => {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(0x3637e);
                        if (systemMessageConfig != null)
                        {
                            string str = systemMessageConfig.q_system_message;
                            alert.F_Refresh(str, string.Empty, string.Empty, string.Empty, 0);
                        }
                    }
                };
                // The first alert argument is the confirmation flag. Use of exactly one unit is
                // requested only when that flag is true and the item's config passes
                // F_CheckCanUse.
                Action<EM_AlertType, object[]> onResult = delegate (EM_AlertType type, object[] alertArgs) {
                    if ((alertArgs != null) && (alertArgs.Length > 0))
                    {
                        bool confirmed = (bool) alertArgs[0];
                        if (confirmed && UtilItem.F_CheckCanUse(item.V_Cfg))
                        {
                            BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(item.V_ID, 1);
                        }
                    }
                };
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, onShow, onResult, true, false);
            }
            else
            {
                // With no bag copy of the item, a CPackItem is built from the item config only to
                // feed the tip. Nothing is shown if the item config is absent.
                CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(q_int_value, 0);
                if (itemConfig != null)
                {
                    CPackItem tipItem = new CPackItem(itemConfig);
                    if (tipItem != null)
                    {
                        UtilTip.F_ShowTip(tipItem, new object[] { EM_ItemTipType.WaysForAchieving });
                    }
                }
            }
        }

        public void OnClickQuestionBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinQuestionTip, true, win => {
                WinQuestionTip tip = win as WinQuestionTip;
                tip.F_SetTitleDesc(Localization.Get("boss_WinGuildFightInfor_desc1"), Localization.Get("design_puppet_tips_desc1"), false);
            }, true, false, false);
        }

        public void OnClickPuppetGainBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPuppetGain, true, null, true, false, false);
        }

        /// <summary>
        /// The icon mirrors the model's V_AutoContinue flag, and F_ClickAutoContinue reads the icon
        /// back as the current setting.
        /// </summary>
        private void RefreshAutoContinue(params object[] param)
        {
            bool autoContinue = PuppetMgr.GetInstance().V_Model.V_AutoContinue;
            this.m_AutoContinueIcon.SetActive(autoContinue);
        }

        /// <summary>
        /// Fills two labels the same way: the player's own entrust end time into m_EndTimeLabel,
        /// and V_HisEntrustEndTime into m_EndTimeTip. Each end time is in seconds since the Unix
        /// epoch and is compared with BattleMgr.V_ServerTime. A remaining time of zero or less
        /// shows the expired text; for example, an end of 1000 with a server time of 1000 leaves 0
        /// and shows expired.
        /// </summary>
        private void RefreshEndTime(params object[] param)
        {
            long hisEntrustEndTime;
            long num = PuppetMgr.GetInstance().V_Model.V_MyEntrustEndTime;
            long num2 = num - BattleMgr.V_ServerTime;
            if (num2 <= 0L)
            {
                this.m_EndTimeLabel.text = Localization.Get("design_puppet_normal_desc14");
            }
            else
            {
                DateTime time = DateTime.MinValue;
                // The epoch is converted to local time before the seconds are added, so the year,
                // month, day and HH:mm shown follow the device's time zone.
                DateTime time2 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(0x7b2, 1, 1));
                time = time2.AddSeconds((double) num);
                this.m_EndTimeLabel.text = string.Format(Localization.Get("design_puppet_normal_desc15"), new object[] { time.Year, time.Month, time.Day, time.ToString("HH:mm") });
            }
            hisEntrustEndTime = PuppetMgr.GetInstance().V_Model.V_HisEntrustEndTime;
            num2 = hisEntrustEndTime - BattleMgr.V_ServerTime;
            if (num2 <= 0L)
            {
                this.m_EndTimeTip.text = Localization.Get("title_haveExpired");
            }
            else
            {
                DateTime time3 = DateTime.MinValue;
                time3 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(0x7b2, 1, 1)).AddSeconds((double) hisEntrustEndTime);
                this.m_EndTimeTip.text = string.Format(Localization.Get("design_puppet_adopter_desc4"), new object[] { time3.Year, time3.Month, time3.Day, time3.ToString("HH:mm") });
            }
        }

        /// <summary>
        /// Requests the opposite of what the icon shows. The icon itself changes only when
        /// ReceiveAutoContinue triggers RefreshAutoContinue.
        /// </summary>
        public void F_ClickAutoContinue()
        {
            PuppetMgr.GetInstance().V_NetLogic.F_ReqPuppetAutoContinueSetting(!this.m_AutoContinueIcon.activeSelf);
        }

        /// <summary>
        /// The friend list is filled in the show callback, once the window instance exists. A view
        /// that is not a WinPuppetEntrustApply is skipped.
        /// </summary>
        public void F_ClickEntrustPuppet()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPuppetEntrustApply, true, view => {
                WinPuppetEntrustApply apply = view as WinPuppetEntrustApply;
                if (apply != null)
                {
                    apply.InitFriendList();
                }
            }, true, false, false);
        }

        public void F_ClickScoreRewardBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPuppetScoreReward, true, null, true, false, false);
        }

        /// <summary>
        /// The gain button is visible exactly when the model holds at least one reward unit.
        /// </summary>
        private void RefreshPuppetGainBtn(params object[] param)
        {
            List<PuppetRewardUnit> v_PuppetReward = PuppetMgr.GetInstance().V_Model.V_PuppetReward;
            if (v_PuppetReward.Count == 0)
            {
                this.m_PuppetGainBtn.SetActive(false);
            }
            else
            {
                this.m_PuppetGainBtn.SetActive(true);
            }
        }

        /// <summary>
        /// Each root is shown only for its matching status, so any status other than those three
        /// hides all of them. Only the name label under the visible root is refreshed.
        /// </summary>
        private void RefreshPuppetStatus(params object[] param)
        {
            EM_PuppetStatus v_PuppetStatus = PuppetMgr.GetInstance().V_Model.V_PuppetStatus;
            this.m_NoEstablishRoot.SetActive(v_PuppetStatus == EM_PuppetStatus.NoEstablish);
            this.m_AdopterRoot.SetActive(v_PuppetStatus == EM_PuppetStatus.Adopter);
            this.m_EntrustorRoot.SetActive(v_PuppetStatus == EM_PuppetStatus.Enstrustor);
            if (v_PuppetStatus == EM_PuppetStatus.Adopter)
            {
                string vstr = PuppetMgr.GetInstance().V_Model.V_EntrustorName;
                this.m_EntrustPlayerName.text = string.Format(Localization.Get("design_puppet_adopter_desc1"), vstr);
            }
            else if (v_PuppetStatus == EM_PuppetStatus.Enstrustor)
            {
                string adopterName = PuppetMgr.GetInstance().V_Model.V_AdopterName;
                this.m_AdopterPlayerName.text = string.Format(Localization.Get("design_puppet_entrust_desc1"), adopterName);
            }
        }

        /// <summary>
        /// One model flag drives both dots.
        /// </summary>
        private void RefreshScoreRewardDot(params object[] param)
        {
            bool hasScoreReward = PuppetMgr.GetInstance().V_Model.HasScoreReward();
            this.m_NoEstablishScoreRewardDot.SetActive(hasScoreReward);
            this.m_AdopterScoreRewardDot.SetActive(hasScoreReward);
        }

        /// <summary>
        /// Both summoned states, alive and dead, share one label text and NoSummon has another,
        /// matching how F_SummonOrStopPuppet treats them. Any other status clears the label.
        /// </summary>
        private void RefreshSummonStatus(params object[] param)
        {
            EM_PuppetSummonStatus v_PuppetSummonStatus = PuppetMgr.GetInstance().V_Model.V_PuppetSummonStatus;
            if ((v_PuppetSummonStatus == EM_PuppetSummonStatus.HadSummonPuppetAlive) || (v_PuppetSummonStatus == EM_PuppetSummonStatus.HadSummonPuppetInDead))
            {
                this.m_SummonOrStopLl.text = Localization.Get("design_puppet_adopter_desc6");
            }
            else if (v_PuppetSummonStatus == EM_PuppetSummonStatus.NoSummon)
            {
                this.m_SummonOrStopLl.text = Localization.Get("design_puppet_adopter_desc5");
            }
            else
            {
                this.m_SummonOrStopLl.text = string.Empty;
            }
        }

        /// <summary>
        /// The model's integer progress is placed into the localized format string.
        /// </summary>
        private void RefreshTaskFinishProgress(params object[] param)
        {
            int v_TaskFinishProgress = PuppetMgr.GetInstance().V_Model.V_TaskFinishProgress;
            this.m_TaskFinishProgress.text = string.Format(Localization.Get("design_puppet_entrust_desc6"), v_TaskFinishProgress);
        }

        /// <summary>
        /// If the puppet is summoned and alive, a stop is requested. If none is summoned, a call is
        /// requested. If it is summoned but dead, a system tip from config is shown, or nothing if
        /// that message is missing. Other statuses do nothing. The label is updated by
        /// RefreshSummonStatus once the model raises SummonPuppetStatusChange.
        /// </summary>
        public void F_SummonOrStopPuppet()
        {
            EM_PuppetSummonStatus v_PuppetSummonStatus = PuppetMgr.GetInstance().V_Model.V_PuppetSummonStatus;
            if (v_PuppetSummonStatus == EM_PuppetSummonStatus.HadSummonPuppetAlive)
            {
                PuppetMgr.GetInstance().V_NetLogic.F_ReqPuppetStop();
            }
            else if (v_PuppetSummonStatus == EM_PuppetSummonStatus.NoSummon)
            {
                PuppetMgr.GetInstance().V_NetLogic.F_ReqPuppetCall();
            }
            else if (v_PuppetSummonStatus == EM_PuppetSummonStatus.HadSummonPuppetInDead)
            {
                CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(0x36373);
                if (systemMessageConfig != null)
                {
                    string str = systemMessageConfig.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { str }, false, true);
                }
            }
        }
    }
}
