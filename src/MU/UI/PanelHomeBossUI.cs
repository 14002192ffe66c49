/*
 * Drives the head-up panel of a boss dungeon: a rage gauge, a speech bubble that moves through
 * scripted hints as rage rises, a countdown once rage is full, and a death sequence that ends in
 * the temple death window. F_RefreshRage is the hub; it updates the gauge, moves a step counter,
 * and starts the TimerHeap timers whose callbacks (F_ShowDialog, OnDialogTimer, OnTimer) show,
 * hide or count down the bubble. F_SetRageObjActive(true) resets that state and must run before a
 * new climb so the step counter starts from 0. The panel also switches between a dungeon-info tab
 * and a team tab and shows a badge when team applications arrive.
 */
namespace MU.UI
{
    using static Core.MVC.Notifier;
    using Core.Panel;
    using Core.Timer;
    using MU;
    using MU.Data.Config;
    using MU.Define;
    using MU.Effect;
    using MU.Entity;
    using MU.Manager;
    using MU.Scence;
    using MU.Scence.Battle;
    using MU.Scence.Battle.EntityView;
    using MU.Tool;
    using System;
    using UnityEngine;

    public class PanelHomeBossUI : BaseTabPanel
    {
        [SerializeField]
        private UIButton m_BtnDungeonInfor;
        [SerializeField]
        private UIButton m_BtnTeam;
        [SerializeField]
        private UIButton m_BtnGotoTransfer;
        [SerializeField]
        private GameObject m_GoNodeTeam;
        [SerializeField]
        private GameObject m_GoNodeDungeonInfo;
        [SerializeField]
        private UILabel m_LblDungeonInfor;
        [SerializeField]
        private UILabel m_LblBtnGotoNext;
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
        private UISlider m_BlackPro;
        /// <summary>
        /// Current instance of m_EffPrefab; F_PlayEff keeps at most one alive by destroying the
        /// previous one first.
        /// </summary>
        private GameObject m_EffObj;
        public int m_RageNum;
        private bool m_IsShow;
        /// <summary>
        /// Set once the full-rage countdown reaches zero; it stops the second branch of the
        /// full-rage test in F_RefreshRage from starting the countdown again.
        /// </summary>
        private bool m_IsCountdownOver;
        /// <summary>
        /// Timer that hides the speech bubble after the configured number of seconds; replaced each
        /// time a new line is shown.
        /// </summary>
        private uint m_LbDisappearTimerId;
        /// <summary>
        /// Seconds left in the full-rage countdown, loaded from global config 0x46 and decremented
        /// by OnTimer.
        /// </summary>
        private int m_RemainTime;
        /// <summary>
        /// Rage value that counts as full, read from global config 79 in Awake and reread in
        /// F_RefreshRage while it is still 0.
        /// </summary>
        private int MAXRAGE;
        /// <summary>
        /// Hint step: 0 after reset, 1 after the opening line, 2 and 3 after the rage 30 and 80
        /// lines, 4 once the countdown has started.
        /// </summary>
        private int m_CurTStep;
        /// <summary>
        /// Countdown timer that calls OnTimer; 0 means no countdown is running, which the full-rage
        /// test in F_RefreshRage checks.
        /// </summary>
        private uint m_TimerId;
        /// <summary>
        /// One-shot timer that calls the parameterless F_ShowDialog some time after the first rage
        /// refresh.
        /// </summary>
        private uint m_OneTimerId;
        /// <summary>
        /// True while team applications are pending; the next team button click then opens the
        /// application window instead of switching tabs.
        /// </summary>
        private bool showapplyicon;

        /// <summary>
        /// Invoked 1 second after F_PlayRageAnimation starts its 1 second tween; hides the icon and
        /// puts it back at the tween's start point for the next play.
        /// </summary>
        private void F_MoveFinish()
        {
            if (base.gameObject != null)
            {
                base.CancelInvoke("F_MoveFinish");
                this.m_RageIcon.SetActive(false);
                this.m_RageIcon.transform.localPosition = new UnityEngine.Vector3(390f, 209f, 0f);
            }
        }

        /// <summary>
        /// Spawns one copy of the rage effect next to the rage number label and schedules its
        /// removal 1 second later.
        /// </summary>
        private void F_PlayEff()
        {
            if (base.gameObject != null)
            {
                // Clears any effect still alive from an earlier call, so quick rage changes never
                // stack copies.
                this.F_PlayFinish();
                if (this.m_EffPrefab != null)
                {
                    this.m_EffObj = UnityEngine.Object.Instantiate<GameObject>(this.m_EffPrefab);
                    if ((this.m_EffObj != null) && (this.m_RageNumLab != null))
                    {
                        this.m_EffObj.transform.parent = this.m_RageNumLab.transform.parent;
                        this.m_EffObj.transform.localScale = UnityEngine.Vector3.one;
                        // The copy is reparented, so the prefab's own local position is reused as
                        // the offset under the label's parent.
                        this.m_EffObj.transform.localPosition = this.m_EffPrefab.transform.localPosition;
                        this.m_EffObj.SetActive(true);
                        base.Invoke("F_PlayFinish", 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Unity's overloaded bool test on this also covers a component already destroyed by the
        /// engine, which a pending Invoke could reach.
        /// </summary>
        private void F_PlayFinish()
        {
            if (this)
            {
                base.CancelInvoke("F_PlayFinish");
                if (this.m_EffObj != null)
                {
                    this.m_EffObj.SetActive(false);
                    UnityEngine.Object.Destroy(this.m_EffObj);
                    this.m_EffObj = null;
                }
            }
        }

        /// <summary>
        /// Flies the rage icon from (390, 209) to (157, 0) over 1 second; F_MoveFinish hides it
        /// when the tween ends.
        /// </summary>
        public void F_PlayRageAnimation()
        {
            if (base.gameObject != null)
            {
                this.m_RageIcon.SetActive(true);
                TweenPosition position = UITweener.Begin<TweenPosition>(this.m_RageIcon, 1f);
                if (position != null)
                {
                    position.from = new UnityEngine.Vector3(390f, 209f, 0f);
                    position.to = new UnityEngine.Vector3(157f, 0f, 0f);
                    position.style = UITweener.Style.Once;
                    position.PlayForward();
                    base.Invoke("F_MoveFinish", 1f);
                }
            }
        }

        public void F_Refresh()
        {
            this.m_BtnGotoTransfer.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sets the gauge to pRage out of MAXRAGE and advances the hint step; for example with
        /// MAXRAGE 100 and pRage 40 the red bar is 0.4 and the black bar 0.6.
        /// </summary>
        public void F_RefreshRage(int pRage)
        {
            if (this.MAXRAGE == 0)
            {
                this.MAXRAGE = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(79).q_int_value;
            }
            this.m_RageNum = pRage;
            if (this.m_RageNumLab != null)
            {
                this.m_RageNumLab.text = pRage.ToString();
            }
            float rageRatio = pRage / ((float) this.MAXRAGE);
            if ((this.m_RagePro != null) && (this.m_BlackPro != null))
            {
                this.m_RagePro.value = rageRatio;
                this.m_BlackPro.value = 1f - rageRatio;
            }
            // Catch-up for large jumps made while at step 1: rage at 80 or more moves to step 2
            // (the later check wins over the full-rage one), so the chain below shows only the
            // line for the highest threshold reached. For example step 1 with pRage 85 and MAXRAGE
            // above 85 becomes 2 here, then 3 below with the rage 80 line, and the rage 30 line is
            // never shown.
            if (this.m_CurTStep == 1)
            {
                if (pRage >= this.MAXRAGE)
                {
                    this.m_CurTStep = 3;
                }
                if (pRage >= 80)
                {
                    this.m_CurTStep = 2;
                }
            }
            // A step 2 value that is already full, including one just raised from step 1, goes to
            // 3 so the full-rage branch below can fire at once.
            if ((this.m_CurTStep == 2) && (pRage >= this.MAXRAGE))
            {
                this.m_CurTStep = 3;
            }
            // Only one branch runs per call, so each hint line is shown at most once per climb.
            if ((this.m_CurTStep == 0) && (pRage == 0))
            {
                this.m_CurTStep = 1;
                this.F_ShowDialog(Localization.Get("design_temple_desc7"));
            }
            else if ((this.m_CurTStep == 1) && (pRage >= 30))
            {
                this.m_CurTStep = 2;
                this.F_ShowDialog(Localization.Get("design_temple_desc9"));
            }
            else if ((this.m_CurTStep == 2) && (pRage >= 80))
            {
                this.m_CurTStep = 3;
                this.F_ShowDialog(Localization.Get("design_temple_desc10"));
            }
            else if (((this.m_CurTStep == 3) && (pRage >= this.MAXRAGE)) || ((pRage >= this.MAXRAGE) && (this.m_TimerId == 0) && !this.m_IsCountdownOver))
            {
                this.m_CurTStep = 4;
                if ((this.m_TalkText != null) && (this.m_TalkBg != null))
                {
                    this.m_TalkText.text = Localization.Get("design_temple_desc11");
                    // The countdown bubble pads height by 50 rather than 35 to leave room for the
                    // timer label placed under the text.
                    this.m_TalkBg.width = this.m_TalkText.width + 0x23;
                    this.m_TalkBg.height = this.m_TalkText.height + 50;
                    Vector3 localPosition = this.m_TalkText.transform.localPosition;
                    this.m_TimeLab.transform.localPosition = new Vector3(localPosition.x + (this.m_TalkText.width / 2), localPosition.y - this.m_TalkText.height, this.m_TimeLab.transform.localPosition.y);
                    this.m_RemainTime = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x46).q_int_value;
                    this.F_SetDialogObjActive(true, true);
                    // Drops the pending hide timer so the countdown bubble stays up until OnTimer
                    // hides it.
                    if (this.m_LbDisappearTimerId != 0)
                    {
                        TimerHeap.DelTimer(this.m_LbDisappearTimerId);
                    }
                    // Removes any earlier countdown before adding one, so only one OnTimer chain
                    // runs.
                    if (this.m_TimerId != 0)
                    {
                        TimerHeap.DelTimer(this.m_TimerId);
                        this.m_TimerId = 0;
                    }
                    this.m_TimerId = TimerHeap.AddTimer(0, 0x3e8, new System.Action(this.OnTimer), 0);
                }
            }
            // The first refresh after a reset, including the F_RefreshRage(0) in
            // F_SetRageObjActive, schedules the delayed hint with 0xea60 (60000), in the same
            // units as the hideSeconds * 1000 delay used for the bubble.
            if (!this.m_IsShow)
            {
                this.m_IsShow = true;
                this.m_OneTimerId = TimerHeap.AddTimer(0xea60, 0, new System.Action(this.F_ShowDialog), 1);
            }
            // The effect plays for any value from 1 to MAXRAGE; 0 and values above full skip it.
            if ((pRage > 0) && (pRage <= this.MAXRAGE))
            {
                this.F_PlayEff();
            }
        }

        /// <summary>
        /// b controls the bubble text and background, b1 the countdown label, so a plain hint can
        /// show without the timer.
        /// </summary>
        private void F_SetDialogObjActive(bool b, bool b1)
        {
            if (this.m_TalkText != null)
            {
                this.m_TalkText.gameObject.SetActive(b);
            }
            if (this.m_TalkBg != null)
            {
                this.m_TalkBg.gameObject.SetActive(b);
            }
            if (this.m_TimeLab != null)
            {
                this.m_TimeLab.gameObject.SetActive(b1);
            }
        }

        /// <summary>
        /// Showing the gauge starts a fresh boss attempt; hiding it only swaps the info text to the
        /// localized line.
        /// </summary>
        public void F_SetRageObjActive(bool b)
        {
            this.m_RageObj.SetActive(b);
            if (b)
            {
                this.m_RageIcon.SetActive(false);
                // Reset before F_RefreshRage(0) below, so that call passes the step 0 and rage 0
                // test and shows the opening line.
                this.m_CurTStep = 0;
                this.m_IsShow = false;
                if (this.m_TimerId != 0)
                {
                    TimerHeap.DelTimer(this.m_TimerId);
                }
                this.m_TimerId = 0;
                this.F_SetDialogObjActive(false, false);
                // Unity's Invoke calls the parameterless SetProEffActive overload, which after 2.5
                // seconds turns the progress effect on and refreshes with the current rage.
                base.Invoke("SetProEffActive", 2.5f);
                CDungeonBase dungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(60001);
                // Config text holds the two characters backslash and n, which are turned into real
                // line breaks for the label.
                this.m_LblDungeonInfor.text = dungeonBase.q_complete_target.Replace("\\n", "\n");
                this.F_RefreshRage(0);
            }
            else
            {
                this.m_LblDungeonInfor.text = Localization.Get("design_temple_desc16").Replace("\\n", "\n");
            }
        }

        /// <summary>
        /// Delayed hint from m_OneTimerId: skipped when rage sits exactly at full, otherwise the
        /// timer is dropped and the desc8 line is shown.
        /// </summary>
        private void F_ShowDialog()
        {
            if ((this == null) || (base.gameObject == null))
            {
                return;
            }
            if (this.m_RageNum == this.MAXRAGE)
            {
                TimerHeap.DelTimer(this.m_OneTimerId);
                this.m_OneTimerId = 0;
                return;
            }
            if (base.gameObject != null)
            {
                if (this.m_OneTimerId != 0)
                {
                    TimerHeap.DelTimer(this.m_OneTimerId);
                    this.m_OneTimerId = 0;
                }
                this.F_ShowDialog(Localization.Get("design_temple_desc8"));
            }
        }

        /// <summary>
        /// Shows one line in the bubble, sizes the background to the text plus 35 in each
        /// direction, and hides it after global config 0x4d seconds.
        /// </summary>
        private void F_ShowDialog(string pStr)
        {
            if ((this.m_TalkText != null) && (this.m_TalkBg != null))
            {
                this.m_TalkText.text = pStr;
                this.m_TalkBg.width = this.m_TalkText.width + 0x23;
                this.m_TalkBg.height = this.m_TalkText.height + 0x23;
                uint hideSeconds = (uint) DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x4d).q_int_value;
                this.F_SetDialogObjActive(true, false);
                if (this.m_LbDisappearTimerId != 0)
                {
                    TimerHeap.DelTimer(this.m_LbDisappearTimerId);
                }
                // Seconds from config are multiplied by 1000 for the timer delay; the earlier hide
                // timer was removed just above so only the latest line's timer runs.
                this.m_LbDisappearTimerId = TimerHeap.AddTimer(hideSeconds * 0x3e8, 0, new System.Action(this.OnDialogTimer), 0);
            }
        }

        /// <summary>
        /// Last step of the death sequence, reached 0.5 seconds after F_PlayShandDianEff.
        /// </summary>
        private void F_ShowDiePanel()
        {
            this.SetProEffActive(false);
            base.CancelInvoke("F_ShowDiePanel");
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTempleDie, true, null, true, false, false);
        }

        private void OnClickBtnDungeonInfor()
        {
            this.m_GoNodeDungeonInfo.SetActive(true);
            this.m_GoNodeTeam.SetActive(false);
            UIToggle componentInChildren = this.m_BtnDungeonInfor.GetComponentInChildren<UIToggle>();
            if (componentInChildren != null)
            {
                componentInChildren.value = true;
            }
        }

        /// <summary>
        /// When applications are pending the click only opens the application list, clears the flag
        /// and hides the badge, and does not change tabs.
        /// </summary>
        private void OnClickBtnTeam()
        {
            if (this.showapplyicon)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeamApply, false, delegate (BaseWindow view) {
                    WinTeamApply apply = view as WinTeamApply;
                    if (apply != null)
                    {
                        apply.F_RefreshApplyPlayerList(new object[] { TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer });
                    }
                }, true, false, false);
                this.showapplyicon = false;
                if (this.m_BtnTeam.transform.FindChild("Sprite") != null)
                {
                    this.m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(false);
                }
                return;
            }
            // A click while the team tab is already showing opens the team window, on the own-team
            // tab if the player has members or on the other view if not.
            if (this.m_GoNodeTeam.activeSelf)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeam, false, delegate (BaseWindow baseWin) {
                    WinTeam team = baseWin as WinTeam;
                    if (TeamMgr.GetInstance().V_Model.V_TeamMember.Count > 0)
                    {
                        team.F_ShowMyTeamTab(true);
                    }
                    else
                    {
                        team.ShowPreTeam();
                    }
                }, true, false, false);
            }
            this.m_GoNodeDungeonInfo.SetActive(false);
            this.m_GoNodeTeam.SetActive(true);
            UIToggle componentInChildren = this.m_BtnTeam.GetComponentInChildren<UIToggle>();
            if (componentInChildren != null)
            {
                componentInChildren.value = true;
            }
        }

        /// <summary>
        /// Stops auto fight and walks the player to the NPC for the current dungeon module; for
        /// modules other than 50001 and 50002 the id stays 0 and the walk happens only if the
        /// config lookup returns an NPC.
        /// </summary>
        private void OnClickGotoTransfer()
        {
            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
            int npcId = 0;
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId == 50001)
            {
                npcId = 202801;
            }
            else if (DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId == 50002)
            {
                npcId = 202901;
            }
            CNpc npc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(npcId);
            if (npc != null)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_Move(EntityPos.F_Grid2World(new UnityEngine.Vector2(npc.q_x, npc.q_y)), 3, null);
                // Set after F_Move, so the callback is in place by the time the run ends and then
                // selects the NPC view by its model id.
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.m_RunEndCallBack = delegate {
                    NpcView view = BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_GetNpcByModelId(npcId);
                    if (view != null)
                    {
                        BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(view, true);
                    }
                };
            }
        }

        /// <summary>
        /// Fired by the bubble hide timer; hides text, background and countdown label together.
        /// </summary>
        private void OnDialogTimer()
        {
            this.F_SetDialogObjActive(false, false);
            if (this.m_LbDisappearTimerId != 0)
            {
                TimerHeap.DelTimer(this.m_LbDisappearTimerId);
            }
        }

        /// <summary>
        /// Countdown tick from m_TimerId: shows the current value and then decrements it, so a
        /// start of 10 displays 10 down to 1 before hiding on the tick that reaches 0.
        /// </summary>
        private void OnTimer()
        {
            if ((this != null) && (base.gameObject != null))
            {
                this.F_SetDialogObjActive(true, true);
                if (this.m_TimeLab != null)
                {
                    this.m_TimeLab.text = this.m_RemainTime.ToString();
                }
                this.m_RemainTime--;
                if (this.m_RemainTime <= 0)
                {
                    if (this.m_TimerId != 0)
                    {
                        TimerHeap.DelTimer(this.m_TimerId);
                        this.m_TimerId = 0;
                    }
                    // Blocks the full-rage branch in F_RefreshRage from restarting the countdown
                    // after it has run out.
                    if (!this.m_IsCountdownOver)
                    {
                        this.m_IsCountdownOver = true;
                    }
                    this.F_SetDialogObjActive(false, false);
                }
            }
        }

        /// <summary>
        /// Starts the death sequence: stops the countdown, shows the death effect and buff 0xfcf's
        /// end effect at the player, then hands off to F_PlayShandDianEff after 1 second.
        /// </summary>
        public void F_OnTimerComplete()
        {
            if (this.m_TimerId != 0)
            {
                TimerHeap.DelTimer(this.m_TimerId);
                this.m_TimerId = 0;
            }
            this.F_SetDialogObjActive(false, false);
            this.m_DieEff.SetActive(true);
            UserView view = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
            CBuff buffInfoById = DBMgr.GetInstance().V_SkillConfigDB.F_GetBuffInfoById(0xfcf);
            string pPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BuffEffObj, buffInfoById.q_swf_over);
            if (view != null)
            {
                Vector3 localPosition = view.gameObject.transform.localPosition;
                EffectMgr.GetInstance().F_ShowEffectToWord(view.gameObject.layer, localPosition, UnityEngine.Vector3.zero, pPath, 1f, true, true, null, false, false, 0);
            }
            base.Invoke("F_PlayShandDianEff", 1f);
        }

        private void F_PlayShandDianEff()
        {
            this.m_DieEff.SetActive(false);
            base.CancelInvoke("F_PlayShandDianEff");
            base.Invoke("F_ShowDiePanel", 0.5f);
        }

        /// <summary>
        /// Bound to EM_Team.RefreshTeamApplyView in Start; the badge under the team button and
        /// showapplyicon both follow whether any applications are pending.
        /// </summary>
        private void RefreshTeamApply(params object[] args)
        {
            int count = TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer.Count;
            if (this.m_BtnTeam.transform.FindChild("Sprite") != null)
            {
                this.m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(count > 0);
            }
            this.showapplyicon = count > 0;
        }

        public void SetProEffActive(bool pB)
        {
            if (this.m_ProEff != null)
            {
                this.m_ProEff.SetActive(pB);
            }
        }

        /// <summary>
        /// Target of the Invoke in F_SetRageObjActive; resends the stored rage so the gauge and
        /// steps reflect any change made during the delay.
        /// </summary>
        private void SetProEffActive()
        {
            base.CancelInvoke("SetProEffActive");
            this.SetProEffActive(true);
            this.F_RefreshRage(this.m_RageNum);
        }

        /// <summary>
        /// Init with the team model comes before BindModel, so the team apply event is bound
        /// against that model.
        /// </summary>
        private void Start()
        {
            this.F_Refresh();
            PanelTeamDetail.refreshteamBtn();
            EventDelegate.Add(this.m_BtnTeam.onClick, new EventDelegate.Callback(this.OnClickBtnTeam));
            EventDelegate.Add(this.m_BtnGotoTransfer.onClick, new EventDelegate.Callback(this.OnClickGotoTransfer));
            EventDelegate.Add(this.m_BtnDungeonInfor.onClick, new EventDelegate.Callback(this.OnClickBtnDungeonInfor));
            this.Init(TeamMgr.GetInstance().V_Model);
            base.BindModel(EM_Team.RefreshTeamApplyView, new StandardDelegate(this.RefreshTeamApply));
        }

        /// <summary>
        /// Each frame on the boss map from global config 73, the progress effect is shown only
        /// while no window is open, which overrides any earlier call to SetProEffActive.
        /// </summary>
        private void Update()
        {
            int bossMapId = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(73).q_int_value;
            if (bossMapId == MU.Manager.SceneMgr.GetInstance().V_CurrentMapId)
            {
                bool b = UIManager.GetInstance().F_IsHaveWinByOpen();
                this.SetProEffActive(!b);
            }
        }

        /// <summary>
        /// Loads the full-rage value before any refresh so the gauge ratio has a nonzero divisor
        /// when config provides one.
        /// </summary>
        protected override void Awake()
        {
            this.MAXRAGE = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(79).q_int_value;
        }

        private MU.Entity.User m_User
        {
            get
            {
                return BattleMgr.GetInstance().V_UserModel;
            }
        }
    }
}
