/*
 * Drives the plot screen by switching between a gameplay layout (skill bar, user and boss heads,
 * exp bar, joystick, auto-fight button) and a plot layout where those are hidden and dialogue
 * panels, a black overlay, a skip button and a boss name banner take over. Plot code calls
 * F_ShowPlotAni to swap layouts and the F_ShowPlot* methods to fill and open each dialogue panel.
 * F_CheckCanOpen hides the main view, alerts, tips and floats when the window opens, and OnDestroy
 * turns them back on, so the two must stay paired. HP updates drive a warning tween whose
 * auto-hide timer handle is shared by F_UpdateUp and F_ShowWarningTips.
 */
using UnityEngine;
using MU.Scence.Battle;
using Core.Asset;
using Core.Panel;
using MU.Common;
using MU.Entity;
using static Core.MVC.Notifier;
using Core.Timer;
using MU.UI;
using MU.Define;
using MU.Scence.Plot;
using MU.Manager;
using MU.Tool;
using MU.Data;
using MU.UI.Guide;
namespace MU.Scence.Plot
{
    public class PlotMainUI : BaseWindow
    {
        [SerializeField]
        private PlotSkillUI m_SkillUI;
        [SerializeField]
        private PlotUserHeadUI m_UserHead;
        [SerializeField]
        private PanelBossHead m_MonsterHead;
        [SerializeField]
        private ExpBarView m_ExpBar;
        [SerializeField]
        private PlotChatUI m_PlotChat;
        [SerializeField]
        private PlotWordUI m_PlotWord;
        [SerializeField]
        private PlotMovieUI m_PlotMovie;
        [SerializeField]
        private PlotHeadUI m_PlotHead;
        [SerializeField]
        private PlotTextUI m_PlotText;
        [SerializeField]
        private GameObject m_PlotBlack;
        [SerializeField]
        private PlotNameUI m_PlotName;
        [SerializeField]
        private PlotJoystickUI m_Joystick;
        [SerializeField]
        private GameObject m_SkipButton;
        /// <summary>
        /// Turned on by the plot layout in F_ShowPlotAni and by F_ShowBlackName, and turned off
        /// when the gameplay layout returns.
        /// </summary>
        [SerializeField]
        private GameObject m_UICollision;
        [SerializeField]
        private GameObject m_godBtn;//时装按钮
        [SerializeField]
        private TweenAlpha m_tweenWarningTips;
        [SerializeField]
        private GameObject m_ringMainPanel;
        [SerializeField]
        private GameObject m_autoBtnParent;
        [SerializeField]
        private GameObject m_guideRingPos;
        [SerializeField]
        private GameObject m_goEffect;

        /// <summary>
        /// Start stretches these four widgets to Screen.width, so their width follows the screen
        /// rather than the authored layout.
        /// </summary>
        [SerializeField]
        private UIWidget m_UpBackLeft;
        [SerializeField]
        private UIWidget m_UpBackRight;
        [SerializeField]
        private UIWidget m_DownBackLeft;
        [SerializeField]
        private UIWidget m_DownBackRight;

        /// <summary>
        /// Cached HP warning ratio in ten-thousandths of max HP; zero means it has not been read
        /// yet.
        /// </summary>
        private int m_HPScale;
        private int m_HPWarningScale
        {
            get
            {
                // Read lazily from global config entry 521 on first use; if that entry holds zero,
                // the lookup repeats on every access because zero is also the not-loaded marker.
                if (m_HPScale == 0)
                {
                    m_HPScale = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(521).q_int_value;
                }
                return m_HPScale;
            }
        }

        private PlotAutoFightBtn m_autoBtn;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.PlotMainUI;
        }

        public void F_ShowGoEff(bool pIsShow)
        {
            m_goEffect.SetActive(pIsShow);
        }
        /// <summary>
        /// 剧情技能条控制
        /// </summary>
        private void Update()
        {
            // Runs on frames whose count is divisible by 6. While the plot skill bar is inactive,
            // the fight-state window is forced hidden again, so it stays hidden even if other code
            // turns it on. Once the skill bar is active, this check leaves that window alone.
            if (Time.frameCount % 6 == 0)
            {
                var mainui = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUserFightState) as WinUserFightState;
                if (mainui != null)
                {
                    if (!m_SkillUI.gameObject.activeSelf)
                    {
                        mainui.gameObject.SetActive(false);
                    }
                }
            }
        }
        protected override void Start()
        {
            base.Start();
            // The boss head starts hidden and is shown only by F_InitMonsterHead.
            m_MonsterHead.gameObject.SetActive(false);
            m_autoBtn = m_autoBtnParent.GetComponent<PlotAutoFightBtn>();
            m_UpBackLeft.width = Screen.width;
            m_UpBackRight.width = Screen.width;
            m_DownBackLeft.width = Screen.width;
            m_DownBackRight.width = Screen.width;
        }

        protected override void OnDestroy()
        {
            // Reverses F_CheckCanOpen: the main view is reactivated and shown, and tips and floats
            // are re-enabled before base teardown.
            MainUIView view = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != view)
            {
                view.gameObject.SetActive(true);
                view.F_ShowSelf(true);
            }
            UIManager.GetInstance().F_SetAllTips(true);
            UIManager.GetInstance().F_SetAllFloat(true);
            base.OnDestroy();
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void F_GuideGod()
        {
            m_SkillUI.F_GuideGod();
        }

        public void F_CloseAllAuto()
        {
            m_SkillUI.F_ClealAuto();
        }

        /// <summary>
        /// 新手引导戒指指引
        /// </summary>
        public void F_GuideRing(System.Action pEndAction)
        {
            // Callback chain: the function-open window is shown, its animation plays toward
            // m_guideRingPos, the ring panel is activated, the guide prefab is loaded, and when
            // the guide finishes, gameplay controls return and pEndAction runs. Passing true to
            // F_HideAllUI also hides the black overlay.
            F_HideAllUI(true);
            EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), new object[] { EM_EventSoundType.FunctionOrRingOpen });
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinFunctionOpen, false, delegate(BaseWindow view)
            {
                var functionOpenCtrl = view as WinFunctionOpen;             
                functionOpenCtrl.F_PlayAni("tongyong_0263", m_guideRingPos.transform,Localization.Get("design_ring_tips4"), delegate()
                {
                    //设置戒指面板激活
                    m_ringMainPanel.SetActive(true);

                    string guideResName = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guide/GuideForce_Ring");
                    AssetManager.GetInstance().F_GetAsset(guideResName, delegate(UnityEngine.Object guideAsset)
                    {
                        if (guideAsset != null)
                        {
                            GameObject ringGuide = guideAsset as GameObject;
                            // Assigning the parent keeps the world transform, so scale and local
                            // position are reset to place the guide at the guide root's origin at
                            // unit scale.
                            ringGuide.transform.parent = UIManager.GetInstance().V_GuideRootTrans;
                            ringGuide.transform.localScale = Vector3.one;
                            ringGuide.transform.localPosition = Vector3.zero;
                            GestureGuideForce guideForce = ringGuide.GetComponent<GestureGuideForce>();
                            if (guideForce != null)
                            {
                                guideForce.F_SetGuideInfo(delegate()
                                {
                                    // Restores the gameplay layout and hides the black overlay
                                    // before the caller's continuation runs.
                                    this.F_ShowPlotAni(false, false, true);
                                    if (pEndAction != null)
                                        pEndAction();
                                }, false);
                            }
                        }
                        else
                        {
                            // On this path, and when the loaded object has no GestureGuideForce,
                            // only this warning or nothing happens, and pEndAction is not called.
                            Debuger.LogWarning("没有找引导路径：" + guideResName);
                        }   
                    }, true, true, false);
                });
            },true);
        }

        public override bool F_CheckCanOpen()
        {
            // Runs before the window opens. It hides the main view, closes alerts, turns off tips
            // and floats, and always allows the open.
            UIManager.GetInstance().F_CloseOpenWin(EM_WinType.MainUIView, EM_WinType.LoadingView, EM_WinType.PlotMainUI, EM_WinType.WinUIGuideView);
            MainUIView view = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != view)
                view.F_ShowSelf(false);
            UIManager.GetInstance().F_CloseAllAlert();
            UIManager.GetInstance().F_SetAllTips(false);
            UIManager.GetInstance().F_SetAllFloat(false);
            return true;
        }

        public void F_InitUserHead(PlotPlayer Pl)
        {
            m_UserHead.F_Init(Pl);
        }

        public void F_InitMonsterHead(PlotMonster pm)
        {
            // A monster whose config type is 1 gets no boss head. A null config or any other type
            // shows the head and binds it to the monster.
            if (pm.V_MonsterConfig != null && pm.V_MonsterConfig.q_monster_type == 1)
            {
                m_MonsterHead.gameObject.SetActive(false);
            }
            else
            {
                m_MonsterHead.gameObject.SetActive(true);
                m_MonsterHead.F_Init(pm);
            }
        }

        public void F_ResetJobstic()
        {
            m_Joystick.Reset();
        }

        private void OnGUI()
        {
            RuntimePlatform p = Application.platform;
            if (p == RuntimePlatform.WindowsEditor)
            {
                // On the Windows editor only, a 100x100 button skips the current plot and clears
                // it from the battle manager. Presses are ignored while the loading view exists.
                if (GUILayout.Button(Localization.Get("script_PlotMainUI_desc0"), GUILayout.Width(100), GUILayout.Height(100)))
                {
					if (UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoadingView) != null)
                        return;
                    F_TempSkip();
                    BattleMgr.GetInstance().F_ClearPlot();
                }
            }
        }

        public void F_TempSkip()
        {
            // Only asks PlotManager to skip. Unlike F_PlotSkip, it neither clears the battle plot
            // nor requests statues.
            PlotManager.GetInstance().F_Skip();
        }

        public void F_SetGodShow(bool pIsShow)
        {
        }

        /// <summary>
        /// Hides every gameplay and dialogue element. bBlack true also hides the black overlay, and
        /// false leaves it unchanged. notManaPlotWorld true leaves the movie panel as it is. Unlike
        /// F_ShowPlotAni, it does not touch m_UICollision or the warning tween.
        /// </summary>
        public void F_HideAllUI(bool bBlack,bool notManaPlotWorld = false)
        {
            // Unity's destroyed-object check: once this component is destroyed, `this` compares
            // false, so calls arriving later from callbacks do nothing.
            if (!this) {
                return;
            }
            m_SkillUI.V_bVisible = false;
            m_UserHead.V_bVisible = false;
            m_MonsterHead.V_bVisible = false;
            m_ExpBar.V_bVisible = false;
            m_Joystick.V_bVisible = false;
            m_SkipButton.SetActive(false);

            m_PlotChat.V_bVisible = false;
            m_PlotWord.V_bVisible = false;
            if (!notManaPlotWorld) {
                m_PlotMovie.V_bVisible = false;
            }
            m_PlotHead.V_bVisible = false;
            m_PlotText.V_bVisible = false;
            m_PlotName.V_bVisible = false;

            if (bBlack)
                m_PlotBlack.SetActive(false);
            m_ringMainPanel.gameObject.SetActive(false);
            m_autoBtnParent.SetActive(false);
            m_goEffect.SetActive(false);
        }

        public void F_ShowPlotAni(bool bShow, bool bShowSkip, bool bHideBlack,bool notManaPlotWorld = false)
        {
            // True gives the plot layout: controls are hidden, the skip button follows bShowSkip,
            // m_UICollision is enabled, the warning is hidden and auto-fight is reset. False
            // brings the gameplay controls back and disables m_UICollision.
            if (bShow)
            {
                m_SkillUI.V_bVisible = false;
                m_UserHead.V_bVisible = false;
                m_MonsterHead.V_bVisible = false;
                m_ExpBar.V_bVisible = false;
                m_Joystick.V_bVisible = false;
                m_SkipButton.SetActive(bShowSkip);
                m_UICollision.SetActive(true);
                m_ringMainPanel.SetActive(false);
                m_autoBtnParent.SetActive(false);
                m_goEffect.SetActive(false);
                F_ShowWarningTips(false);
                if (m_autoBtn != null)
                {
                    m_autoBtn.F_ResetAuto();
                }
            }
            else
            {
                m_SkillUI.V_bVisible = true;
                // When PlotObjMgr.V_CreateHideGod is set, the user head and auto-fight button stay
                // hidden in the gameplay layout; F_UpdateUp also ignores HP then.
                m_UserHead.V_bVisible = !PlotObjMgr.GetInstance().V_CreateHideGod;
                m_MonsterHead.V_bVisible = false;
                m_ExpBar.V_bVisible = true;
                m_Joystick.V_bVisible = true;
                m_SkipButton.gameObject.SetActive(false);
                m_UICollision.SetActive(false);
                if (PlotObjMgr.GetInstance().V_CreateHideGod)
                {
                    m_autoBtnParent.SetActive(false);
                }
                else
                {
                    m_autoBtnParent.SetActive(true);
                }
            }

            // Both layouts hide every dialogue panel, so a panel has to be reopened through its
            // F_ShowPlot* method after a layout switch.
            m_PlotChat.V_bVisible = false;
            m_PlotWord.V_bVisible = false;
            if (!notManaPlotWorld) {
               m_PlotMovie.V_bVisible = false;
            }
            m_PlotHead.V_bVisible = false;
            m_PlotText.V_bVisible = false;
            m_PlotName.V_bVisible = false;

            if (bHideBlack)
                m_PlotBlack.SetActive(false);
        }

        public void F_ShowPlotChat(bool[] LeftList, string[] NameList, string[] ChatList, string[] IconList, bool[] FlipList, string[] ColorList, string[] SoundList)
        {
            // Each F_ShowPlot* method hands its lists to the panel, starts the panel's opening
            // animation, and then makes it visible.
            m_PlotChat.F_Init(LeftList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
            m_PlotChat.F_EnlargeStart();
            m_PlotChat.V_bVisible = true;
        }

        public void F_ShowPlotWord(bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList,string[] ColorList,string[] SoundList)
        {
            m_PlotWord.F_Init(LeftList, TimeList, NameList, ChatList, ColorList, SoundList);
            m_PlotWord.F_EnlargeStart();
            m_PlotWord.V_bVisible = true;
        }

        public void F_ShowPlotMovie(float[] TimeList, string[] ChatList, string[] IconList, string[] ColorList, string[] SoundList)
        {
            m_PlotMovie.F_Init(TimeList, ChatList, IconList, ColorList, SoundList);
            m_PlotMovie.F_EnlargeStart();
            m_PlotMovie.V_bVisible = true;
        }

        public void F_ShowPlotHead(bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] IconList, bool[] FlipList, string[] ColorList, string[] SoundList)
        {
            m_PlotHead.F_Init(LeftList, TimeList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
            m_PlotHead.F_EnlargeStart();
            m_PlotHead.V_bVisible = true;
        }

        public void F_ShowPlotText(float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList, string[] SoundList)
        {
            // The text panel has no opening animation step, unlike the other dialogue panels.
            m_PlotText.F_Init(TimeList, NameList, ChatList, ColorList, SoundList);
            m_PlotText.V_bVisible = true;
        }

        public void F_ShowBlack(bool bShow)
        {
            m_PlotBlack.SetActive(bShow);
        }

        public void F_ShowBlackName(string IconName, bool bShow, float fDelayHide)
        {
            // Enabled in every case, including when the banner is being hidden. F_Init always runs
            // first and logs an error for an empty name. bShow true shows the banner. False with a
            // positive fDelayHide hides it after that many seconds, and false with zero or less
            // hides it at once.
            m_UICollision.SetActive(true);
            if (m_PlotName != null)
            {
                m_PlotName.F_Init(IconName);
                if (bShow)
                {
                    m_PlotName.V_bVisible = bShow;
                }
                else if (fDelayHide > 0)
                {
                    m_PlotName.F_DelayHide(fDelayHide);
                }
                else
                {
                    m_PlotName.V_bVisible = bShow;
                }
            }
        }

        public void F_UpdateUp(long pHp, long pMaxHp)
        {
            if (PlotObjMgr.GetInstance().V_CreateHideGod)
            {
                return;
            }

            // Warning band example: with a configured value of 2000 and a max HP of 5000, the
            // threshold is 0.2 × 5000 = 1000, so HP from 1 to 1000 shows a looping warning. HP of
            // zero or below never triggers it.
            if (pHp > 0 && pHp <= (m_HPWarningScale / 10000f) * pMaxHp)
            {
                F_ShowWarningTips(true, UITweener.Style.PingPong);
                // V_BeingDead stays true only while HP is inside the warning band; every other
                // update clears it.
                PlotManager.GetInstance().V_BeingDead = true;
            }
            else
            {
                PlotManager.GetInstance().V_BeingDead = false;
                // Only looped warnings are hidden here, so a one-shot flash started elsewhere runs
                // out on its own timer.
                if (m_tweenWarningTips.gameObject.activeSelf && m_tweenWarningTips.style != UITweener.Style.Once)
                {
                    F_ShowWarningTips(false);
                }
            }
        }

        /// <summary>
        /// Handle of the pending auto-hide timer; zero means none is scheduled.
        /// </summary>
        private uint m_HideWarningTipsTimer = 0;
        public void F_ShowWarningTips(bool pShow, UITweener.Style pStyle = UITweener.Style.Once)
        {
            if (pShow)
            {
                // The sprite's alpha is set to the tween's start value before replay, so each
                // showing begins from the same alpha.
                var tweenSprite = m_tweenWarningTips.transform.transform.GetComponent<UISprite>();
                if (tweenSprite != null)
                    tweenSprite.alpha = m_tweenWarningTips.from;

                // Only the Once style schedules an auto-hide, after the tween duration converted
                // to milliseconds (0.5 s gives 500). No new timer is added while one is pending,
                // so repeated calls keep the first deadline. Looped styles stay until hidden
                // explicitly.
                if (m_HideWarningTipsTimer == 0 && pStyle == UITweener.Style.Once)
                {
                    m_HideWarningTipsTimer = TimerHeap.AddTimer((uint)(1000 * m_tweenWarningTips.duration), 0,
                        delegate
                        {
                            F_ShowWarningTips(false);
                        });
                }            

                m_tweenWarningTips.style = pStyle;
                m_tweenWarningTips.ResetToBeginning();
                m_tweenWarningTips.PlayForward();
            }
            else
            {
                // Hiding cancels the pending timer and clears the handle, so the next Once call
                // can schedule a fresh one.
                if (m_HideWarningTipsTimer > 0)
                {
                    TimerHeap.DelTimer(m_HideWarningTipsTimer);
                    m_HideWarningTipsTimer = 0;
                }
            }
            m_tweenWarningTips.gameObject.SetActive(pShow); 
        }

        /// <summary>
        /// 跳过剧情
        /// </summary>
        public void F_PlotSkip()
        {
            // If the current plot is PlotManager's change-scene plot, it is skipped outright and
            // cleared from the battle manager. Any other plot goes through F_PlotSkip. The statue
            // list is requested in both cases.
            if (PlotManager.GetInstance().V_CurrentPlotId == PlotManager.GetInstance().ChangeScenePlot)
            {
                PlotManager.GetInstance().F_Skip();
                BattleMgr.GetInstance().F_ClearPlot();
            }
            else
            {
                PlotManager.GetInstance().F_PlotSkip();
            }
            BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_ReqStatues();
        }

        /// <summary>
        /// The skip button's state is set only through F_ShowPlotAni and F_HideAllUI.
        /// </summary>
        public bool IsShowSkip()
        {
            return m_SkipButton.activeSelf;
        }
    }
}
