/*
 * Drives the panel shown in this tower dungeon battle: it switches between a team tab and a
 * dungeon-info tab, badges the team button while team applications are pending, and shows the rage
 * bar. Rage values arrive through F_RefreshRage. It fills the slider, flashes an effect and pops
 * talk-bubble hints at fixed thresholds, and at the maximum it starts a once-per-second countdown.
 * Three TimerHeap ids and several one-shot flags are shared state; an id of 0 means no timer is
 * held. Reset goes through F_SetRageObjActive(true). After the countdown, an outside call to
 * F_OnTimerComplete chains Invoke calls to the lightning effect and then the death window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MU.Manager;
using MU.Tool;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;
using MU.Data.Config;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Define;
using MU.Entity;
using Core.Timer;

namespace MU.UI{
/// <summary>
/// 迷天阁主界面
/// </summary>
    public class PanelLostTowerUI : BaseTabPanel
    {
        [SerializeField]
        private UIButton m_BtnDungeonInfor;

        [SerializeField]
        private UIButton m_BtnTeam;

        [SerializeField]
        private GameObject m_GoNodeTeam;

        [SerializeField]
        private GameObject m_GoNodeDungeonInfo;

        //副本说明
        [SerializeField]
        private UILabel m_LblDungeonInfor;

        //怒气
        [SerializeField]
        private GameObject m_RageObj;
        [SerializeField]
        private UISlider m_RagePro;
        [SerializeField]
        private UILabel m_RageNumLab;
        [SerializeField]
        private UISprite m_TalkBg;
        [SerializeField]
        private UILabel m_TalkText;
        [SerializeField]
        private UILabel m_TimeLab;
        [SerializeField]
        private GameObject m_EffPrefab;

        [SerializeField]
        private GameObject m_DieEff;
        [SerializeField]
        private GameObject m_RageIcon;
        [SerializeField]
        private GameObject m_ProEff;
        [SerializeField]
        private UISlider m_BlackPro;//通看滑动条

        private GameObject m_EffObj;

        /// <summary>
        /// Highest rage seen so far; F_RefreshRage never lowers it, and several early-outs read it.
        /// </summary>
        [HideInInspector]
        public int m_RageNum = 0;//当前怒气
        /// <summary>
        /// Seconds left in the max-rage countdown, loaded from global config entry 956 and counted
        /// down by OnTimer.
        /// </summary>
        private int m_RemainTime;
        /// <summary>
        /// Set once the opening hint has been shown, so the below-30 branch of F_RefreshRage fires
        /// only once per reset.
        /// </summary>
        private bool m_IsShow = false;
        /// <summary>
        /// Id of the per-second countdown timer; nonzero also blocks starting a second countdown.
        /// </summary>
        private uint m_TimerId = 0;
        /// <summary>
        /// Id of the delayed follow-up hint timer armed together with the opening hint.
        /// </summary>
        private uint m_OneTimerId = 0;

        /// <summary>
        /// Loaded from global config entry 952 in Awake; F_RefreshRage reloads it if it is still 0.
        /// </summary>
        private int MAXRAGE;//最大怒气
        /// <summary>
        /// Guards F_ShowDiePanel so the death window opens once until F_SetRageObjActive(true)
        /// clears it.
        /// </summary>
        private bool m_hasShowDieWin = false;
        private bool m_IsShow30 = false;
        private bool m_IsCountdownOver = false;
        private uint m_LbDisappearTimerId = 0;
        /// <summary>
        /// Mirrors whether the team button's badge is showing; while true, the next team click
        /// opens the application window instead of switching tabs.
        /// </summary>
        private bool showapplyicon = false;
        private User m_User
        {
            get
            {
                return BattleMgr.GetInstance().V_UserModel;
            }
        }

        protected override void Awake()
        {
            // If the entry is missing, MAXRAGE stays 0 and the first F_RefreshRage call fetches it
            // again.
            CGlobal info = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(952);
            if (info != null)
            {
                MAXRAGE = info.q_int_value;
            }
            m_RageNum = 0;
        }

        // Use this for initialization
        private void Start()
        {
            EventDelegate.Add(m_BtnTeam.onClick, OnClickBtnTeam);
            EventDelegate.Add(m_BtnDungeonInfor.onClick, OnClickBtnDungeonInfor);
            // Init with the team model comes before BindModel, so the RefreshTeamApplyView event
            // is bound to that model.
            Init(TeamMgr.GetInstance().V_Model);
            BindModel(EM_Team.RefreshTeamApplyView, RefreshTeamApply);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Removing the countdown timer here stops TimerHeap from calling OnTimer after this
            // panel is gone.
            if (m_TimerId != 0)
            {
                TimerHeap.DelTimer(m_TimerId);
                m_TimerId = 0;
            }
        }


        private void RefreshTeamApply(params object[] args)
        {
            // The badge is the child named "Sprite"; it is on exactly when at least one
            // application is pending.
            int icount = TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer.Count;
            if (m_BtnTeam.transform.FindChild("Sprite") != null)
            {
                m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(icount > 0);
            }
            showapplyicon = icount > 0;
        }

        private void OnClickBtnTeam()
        {
            if (showapplyicon)
            {
                UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinTeamApply,false, (view) =>
                {
                    WinTeamApply win = view as WinTeamApply;
                    if (win != null)
                        win.F_RefreshApplyPlayerList(TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer);
                    return;
                });
                showapplyicon = false;
                if (m_BtnTeam.transform.FindChild("Sprite") != null)
                {
                    m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(false);
                }
            }
            else
            {
                // A click while the team tab is already open opens the full team window: my-team
                // tab when the player has members, otherwise the pre-team view. The first click
                // only switches tabs.
                if (m_GoNodeTeam.activeSelf)
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeam, false, (baseWin) =>
                    {
                        WinTeam win = baseWin as WinTeam;
                        if (TeamMgr.GetInstance().V_Model.V_TeamMember.Count > 0)
                            win.F_ShowMyTeamTab(true);
                        else
                            win.ShowPreTeam();
                        return;
                    });
                }
                m_GoNodeDungeonInfo.SetActive(false);
                m_GoNodeTeam.SetActive(true);
                UIToggle toggle = m_BtnTeam.GetComponentInChildren<UIToggle>();
                if (toggle != null)
                    toggle.value = true;
            }
        }

        private void OnClickBtnDungeonInfor()
        {
            m_GoNodeDungeonInfo.SetActive(true);
            m_GoNodeTeam.SetActive(false);
            UIToggle toggle = m_BtnDungeonInfor.GetComponentInChildren<UIToggle>();
            if (toggle != null)
                toggle.value = true;
        }


        #region 侍妖城场景中的怒气显示

        /// <summary>
        /// 设置怒气显示的状态
        /// </summary>
        /// <param name="b"></param>
        public void F_SetRageObjActive(bool b)
        {
            m_RageObj.SetActive(b);
            // Resets only when no rage has been gained yet, so hiding and showing the bar
            // mid-fight keeps the countdown and flags.
            if (m_RageObj.activeInHierarchy && m_RageNum > 0)
                return;
            if (b)
            {
                m_RageIcon.SetActive(false);
                m_IsShow = false;
                // Only the stored id is cleared here, not the TimerHeap entry.
                m_TimerId = 0;
                m_hasShowDieWin = false;
                F_SetDialogObjActive(false, false);
                // The glow on the bar's head appears 2.5 s after the bar is shown, through the
                // parameterless SetProEffActive.
                Invoke("SetProEffActive", 2.5f);
                CDungeonBase cdb =DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(60002);                     
                m_LblDungeonInfor.text = cdb.q_complete_target.Replace("\\n", "\n");
                if (VersionManager.V_CurVersion == VersionType.english)
                {
                    // English builds replace one localized separator in the target text with a
                    // comma.
                    m_LblDungeonInfor.text = m_LblDungeonInfor.text.Replace(Localization.Get("script_PanelLostTowerUI_desc0"), ",");
                }
                // Re-enters the normal refresh with 0, which shows the opening hint because
                // m_IsShow was just cleared.
                F_RefreshRage(0);
            }


        }

        /// <summary>
        /// 进度条上人物的光效显示
        /// </summary>
        private void SetProEffActive()
        {
            CancelInvoke("SetProEffActive");
            SetProEffActive(true);
            F_RefreshRage(m_RageNum);
        }

        private List<int> m_UIFilterList = new List<int> { 160, 119 };
        private void Update()
        { 
            // Runs every frame: the glow is hidden while any window whose id is in m_UIFilterList
            // is open, and shown again once none is.
            bool falg = UIManager.GetInstance().F_IsOtherWinOpen(m_UIFilterList);
            SetProEffActive(!falg);
        }


        /// <summary>
        /// 进度条上那个栗子脑袋的亮光设置
        /// </summary>
        /// <param name="pB"></param>
        public void SetProEffActive(bool pB)
        {
            if (m_ProEff != null)
            {
                m_ProEff.SetActive(pB);
            }
        }

        /// <summary>
        /// 播放右上角那个栗子脑袋像原来版本栗子脑袋位置移动的动画
        /// </summary>
        public void F_PlayRageAnimation()
        {
            if (gameObject != null)
            {
                m_RageIcon.SetActive(true);
                // The tween lasts 1 s and moves the icon from the top-right start point to the
                // bar. F_MoveFinish, invoked 1 s later, hides the icon and puts it back at the
                // start so the next play begins from the same place.
                TweenPosition _TweenPosition = UITweener.Begin<TweenPosition>(m_RageIcon, 1);
                if (_TweenPosition != null)
                {
                    _TweenPosition.from = new Vector3(390, 209, 0);
                    _TweenPosition.to = new Vector3(157, 0, 0);
                    _TweenPosition.style = UITweener.Style.Once;
                    _TweenPosition.PlayForward();

                    Invoke("F_MoveFinish", 1f);
                }
            }
        }

        private void F_MoveFinish()
        {
            if (gameObject != null)
            {
                CancelInvoke("F_MoveFinish");
                m_RageIcon.SetActive(false);
                m_RageIcon.transform.localPosition = new Vector3(390, 209, 0);
            }
        }



        /// <summary>
        /// 刷新进度条上的怒气
        /// </summary>
        /// <param name="pRage">需要刷新到的怒气</param>
        public void F_RefreshRage(int pRage)
        {
            if (MAXRAGE == 0)
            {
                MAXRAGE = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(952).q_int_value;
            }
            // Keeps m_RageNum monotonic: a lower pRage still redraws the label and sliders but
            // leaves the stored peak unchanged.
            if (pRage >= m_RageNum)
            {
                m_RageNum = pRage;
            }
            if (m_RageNumLab != null)
            {
                m_RageNumLab.text = pRage.ToString();
            }

            // Float division avoids integer truncation; e.g. pRage 40 with MAXRAGE 100 gives 0.4,
            // so the rage slider is 0.4 and the black overlay slider 0.6.
            float percent = pRage / (MAXRAGE * 1.0f);
            if (m_RagePro != null && m_BlackPro != null)
            {
                m_RagePro.value = percent;
                m_BlackPro.value = 1 - percent;
            }

            //怒气在1和最大值之间，怒气条上面的亮光要闪起来
            if(pRage > 0 && pRage <= MAXRAGE)
            {
                F_PlayEff();
            }            

            // Thresholds are checked from the top down, so one call takes only one branch: the max
            // countdown, the 30-rage hint, or the opening hint.
            if (pRage >= MAXRAGE)
            {
                // The countdown starts once per reset: a running timer or a finished countdown
                // both block a restart.
                if (m_TimerId == 0 && !m_IsCountdownOver)
                {
                    if (m_TalkText != null && m_TalkBg != null)
                    {
                        m_TalkText.text = Localization.Get("design_lost_tower_desc10");
                        m_TalkBg.width = m_TalkText.width + 35;
                        // The bubble is made 50 taller here instead of the usual 35 to leave room
                        // for the countdown label placed under the text.
                        m_TalkBg.height = m_TalkText.height + 50;

                        Vector3 location = m_TalkText.transform.localPosition;
                        m_TimeLab.transform.localPosition = new Vector3(location.x + m_TalkText.width / 2, location.y - m_TalkText.height,  m_TimeLab.transform.localPosition.y);

                        m_RemainTime = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(956).q_int_value;
                        F_SetDialogObjActive(true, true);
                        // Cancelling the disappear timer and the pending follow-up hint keeps the
                        // countdown bubble from being hidden or overwritten.
                        if (m_LbDisappearTimerId != 0)
                        {
                            TimerHeap.DelTimer(m_LbDisappearTimerId);
                            m_LbDisappearTimerId = 0;
                        }

                        if (m_OneTimerId != 0)
                        {
                            TimerHeap.DelTimer(m_OneTimerId);
                            m_OneTimerId = 0;
                        }
                        // First call is immediate, then every 1000 ms; OnTimer stops it when the
                        // count drops below 0.
                        m_TimerId = TimerHeap.AddTimer(0, 1000, OnTimer);
                    }
                }                
            }
            else if(pRage >= 30)
            {
                if (!m_IsShow30)
                {
                    m_IsShow30 = true;
                    F_ShowDialog(Localization.Get("design_lost_tower_desc9"));
                }
            }
            else if (!m_IsShow)
            {
                m_IsShow = true;
                F_ShowDialog(Localization.Get("design_lost_tower_desc7"));
                // Arms a follow-up hint through the parameterless F_ShowDialog, with 1000*60 as
                // the first argument. That overload drops the hint when rage has already reached
                // MAXRAGE.
                m_OneTimerId = Core.Timer.TimerHeap.AddTimer(1000*60, 0, F_ShowDialog,1);
            }
        }


        /// <summary>
        /// 怒气改变后播放闪动动画
        /// </summary>
        private void F_PlayEff()
        {
            if (gameObject != null)
            {
                // Destroys any flash still playing so at most one instance exists, then spawns a
                // new one beside the rage label and destroys it 1 s later.
                F_PlayFinish();
                if (m_EffPrefab != null)
                {
                    m_EffObj = GameObject.Instantiate(m_EffPrefab);
                    if (m_EffObj != null && m_RageNumLab != null)
                    {
                        m_EffObj.transform.parent = m_RageNumLab.transform.parent;
                        m_EffObj.transform.localScale = Vector3.one;
                        m_EffObj.transform.localPosition = m_EffPrefab.transform.localPosition;
                        m_EffObj.SetActive(true);
                        Invoke("F_PlayFinish", 1f);
                    }
                }
            }
        }

        /// <summary>
        /// 播放怒气改变的动画完成时
        /// </summary>
        private void F_PlayFinish()
        {
            // Checks `this` because the Invoke can land after the component is destroyed.
            if (this && gameObject != null)
            {
                CancelInvoke("F_PlayFinish");
                if (m_EffObj != null)
                {
                    m_EffObj.SetActive(false);
                    GameObject.Destroy(m_EffObj);
                    m_EffObj = null;
                }
            }
        }


        //显示战斗桌面聊天框
        private void F_ShowDialog()
        {
            //有可能UI已经关闭 的情况
            if (this == null || gameObject == null)
                return;
            if (m_RageNum == MAXRAGE)
            {
                // At full rage the countdown bubble owns the dialog, so the follow-up hint is
                // dropped and its timer released.
                Core.Timer.TimerHeap.DelTimer(m_OneTimerId);
                m_OneTimerId = 0;
                return;
            } 
            if (gameObject != null)
            {
                if (m_OneTimerId != 0)
                {
                    TimerHeap.DelTimer(m_OneTimerId);
                    m_OneTimerId = 0;
                }

                F_ShowDialog(Localization.Get("design_lost_tower_desc8"));
            }
        }

        /// <summary>
        /// 调用该接口弹框提示
        /// </summary>
        /// <param name="pStr"></param>
        private void F_ShowDialog(string pStr)
        {
            if (m_TalkText != null && m_TalkBg != null)
            {
                m_TalkText.text = pStr;
                m_TalkBg.width = m_TalkText.width + 35;
                // Plain hints get +35 padding and hide the countdown label (second argument
                // false). They auto-hide after global config entry 77 seconds, replacing any
                // earlier disappear timer so the newest hint gets the full time.
                m_TalkBg.height = m_TalkText.height + 35;

                uint time = (uint)DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(77).q_int_value;
                F_SetDialogObjActive(true, false);
                if (m_LbDisappearTimerId != 0)
                {
                    TimerHeap.DelTimer(m_LbDisappearTimerId);
                }
                m_LbDisappearTimerId = TimerHeap.AddTimer(time * 1000, 0, OnDialogTimer);
            }
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        private void OnTimer()
        {
            if (this && gameObject != null)
            {
                // Re-shows the bubble each tick in case a plain hint hid it.
                F_SetDialogObjActive(true, true);

                if (m_TimeLab != null)
                {
                    m_TimeLab.text = m_RemainTime.ToString();
                }

                // The label shows the value before the decrement; with 3 seconds configured it
                // shows 3, 2, 1, 0, and the fifth tick takes it to -1 and ends the countdown.
                // m_IsCountdownOver then blocks F_RefreshRage from restarting it.
                m_RemainTime--;
                if (m_RemainTime < 0)
                {
                    if (m_TimerId != 0)
                    {
                        TimerHeap.DelTimer(m_TimerId);
                        m_TimerId = 0;
                    }
                    m_IsCountdownOver = true;
                    F_SetDialogObjActive(false, false);
                }
            }
        }


        //倒计时完成后，玩家被控制，播放雷击怪右上角那个头像的动画
        public void F_OnTimerComplete()
        {
            // May be called before OnTimer has finished, so the countdown is stopped here as well.
            if (m_TimerId != 0)
            {
                TimerHeap.DelTimer(m_TimerId);
                m_TimerId = 0;
            }
            F_SetDialogObjActive(false, false);
            m_DieEff.SetActive(true);

            UserView view = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
            CBuff info = DBMgr.GetInstance().V_SkillConfigDB.F_GetBuffInfoById(4055);
            // The lightning effect path comes from the q_swf_over field of buff 4055's config and
            // is played at the user view's local position.
            string url = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BuffEffObj, info.q_swf_over);
            //播闪电特效  
            if (view != null)
            {
                Vector3 tempPos = view.gameObject.transform.localPosition;
                MU.Effect.EffectMgr.GetInstance().F_ShowEffectToWord(view.gameObject.layer, tempPos, Vector3.zero, url);
            }
            Invoke("F_PlayShandDianEff", 1f); //1s后播自己被控制的表情
        }

        private void F_PlayShandDianEff()
        {
            m_DieEff.SetActive(false);
            CancelInvoke("F_PlayShandDianEff");

            // Sequence after the countdown: the lightning plays at once, m_DieEff is hidden 1 s
            // later, and the death window opens 0.5 s after that.
            Invoke("F_ShowDiePanel", 0.5f);//0.5秒后弹结算面板
        }


        /// <summary>
        /// 时间到了怪还没杀，弹出死亡结算界面
        /// </summary>
        private void F_ShowDiePanel()
        {
            if (m_hasShowDieWin)
            {
                CancelInvoke("F_ShowDiePanel");
                return;
            }
            // Turns off the glow before opening the death window; Update may switch it again on
            // later frames.
            SetProEffActive(false);
            CancelInvoke("F_ShowDiePanel");
            m_hasShowDieWin = true;

            UIManager.GetInstance().F_ShowWin(EM_WinType.WinLostTowerDie, true, null, true);
        }


        //聊天框消失
        private void OnDialogTimer()
        {
            // Hides the text, background and countdown label together.
            F_SetDialogObjActive(false, false);
            if (m_LbDisappearTimerId != 0)
            {
                TimerHeap.DelTimer(m_LbDisappearTimerId);
            }
        }

        //聊天窗口显示
        /// <summary>
        /// 设置聊天框 状态
        /// </summary>
        /// <param name="b"></param>
        /// <param name="b1"></param>
        private void F_SetDialogObjActive(bool b, bool b1)
        {
            // b controls the bubble text and background, b1 the countdown label, so plain hints
            // pass (true, false) and the countdown passes (true, true).
            if (m_TalkText != null)
            {
                m_TalkText.gameObject.SetActive(b);
            }

            if (m_TalkBg != null)
            {
                m_TalkBg.gameObject.SetActive(b);
            }

            if (m_TimeLab != null)
            {
                m_TimeLab.gameObject.SetActive(b1);
            }
        }
        #endregion
    }
}
