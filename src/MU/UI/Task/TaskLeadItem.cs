/*
 * A single task-lead row shows one task's name and target, and keeps exactly one of four action
 * states visible: target text, take reward, take ten reward or cooldown. A click goes to
 * F_RunTask, which picks a network request, a window or the break-lead effect from the pay type
 * and whichever state object is active. Awake binds the row to the user model, so a level or
 * fight-score change rebuilds the target of a recommended-monster task. Update counts down the
 * daily or guild cooldown from server time and switches to the ten-reward state when it reaches
 * zero. The owning TaskLeadView supplies the shared break effect, the break list and itself
 * through setters before clicks are handled.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.MVC;
using Core.Panel;
using MU.Common;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Guild;
using MU.Define;
using MU.Task;
using MU.Base.Task;

namespace MU.UI.Task
{
    /// <summary>
    /// Inherits View so Init and BindModel can attach the row to the user model; the shared break
    /// effect, break list and owning view come in through setters, not the inspector.
    /// </summary>
    public class TaskLeadItem : View
    {
        [SerializeField]
        private UILabel m_TaskName;
        [SerializeField]
        private UILabel m_TaskTarget;
        [SerializeField]
        private GameObject m_TargetText;
        [SerializeField]
        private GameObject m_TakeReward;
        [SerializeField]
        private GameObject m_TakeTenReward;
        [SerializeField]
        private GameObject m_TakeCD;
        [SerializeField]
        private UILabel m_CDShow;
        [SerializeField]
        private TaskLeadEffect m_TaskLeadEffect;
        [SerializeField]
        private GameObject m_TaskBreakBox;

        [SerializeField]
        private GameObject m_SelBack;
        [SerializeField]
        private GameObject m_Front;
        [SerializeField]
        private GameObject m_FinishEffect;
        [SerializeField]
        private GameObject m_TaskLeadFinish;
        [SerializeField]
        private UIButton m_FastTransfer;
        [SerializeField]
        private GameObject m_FrontText;

        [SerializeField]
        private GameObject m_ShoeGuide;

        /// <summary>
        /// True while m_ShoeGuide is parented to this row and shown, so F_ShowShoeGuide acts only
        /// on real state changes and sends the network hide only when the guide was showing.
        /// </summary>
        private bool m_bShoeGuide = false;
        /// <summary>
        /// Stays -1 until an id is assigned through V_iTaskId.
        /// </summary>
        private int m_iTaskId = -1;
        private EM_TaskType m_TaskType = EM_TaskType.None;
        /// <summary>
        /// Recomputed by UpdateBreak on each F_RunTask that reaches the target-text branch; true
        /// when any break-lead entry has v_bShow set.
        /// </summary>
        private bool m_ShowBreakLead = false;
        /// <summary>
        /// Break effect and list are shared and come from F_SetBreakLead; while m_BreakLeadList is
        /// null, UpdateBreak leaves m_ShowBreakLead false and F_RunTask runs the task directly.
        /// </summary>
        private TaskBreakEffect m_BreakEffect;
        private List<BreakLead> m_BreakLeadList = null;
        private EM_TaskPayType m_TaskPayType = EM_TaskPayType.None;
        /// <summary>
        /// Null until F_SetTaskLeadView; the click handlers skip selecting this row in that case.
        /// </summary>
        private TaskLeadView m_TaskLeadView = null;
        /// <summary>
        /// When no label is assigned, the getter returns an empty string and the setter does
        /// nothing; V_TaskTarget follows the same rule.
        /// </summary>
        public string V_TaskName
        {
            get
            {
                if (m_TaskName != null)
                {
                    return m_TaskName.text;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (m_TaskName != null)
                {
                    m_TaskName.text = value;
                }
            }
        }

        public string V_TaskTarget
        {
            get
            {
                if (m_TaskTarget != null)
                {
                    return m_TaskTarget.text;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (m_TaskTarget != null)
                {
                    m_TaskTarget.text = value;
                }
            }
        }

        public int V_iTaskId
        {
            get { return m_iTaskId; }
            set
            {
                // On a real id change, a break effect showing for the old id is hidden, so it does
                // not stay over a row that now stands for another task. Assigning the same id does
                // nothing.
                int iNewTaskId = value;
                if (m_iTaskId != iNewTaskId)
                {
                    if (m_BreakEffect != null)
                    {
                        if (m_BreakEffect.V_bShowBreak)
                        {
                            if (m_BreakEffect.V_BreakTaskId == m_iTaskId)
                            {
                                m_BreakEffect.F_SetVisible(false);
                            }
                        }
                    }
                    m_iTaskId = iNewTaskId;
                }
            }
        }

        public EM_TaskPayType V_TaskPayType
        {
            get { return m_TaskPayType; }
            set { m_TaskPayType = value; }
        }
        private bool m_bVisible = false;
        /// <summary>
        /// The setter also toggles the GameObject, and an inactive row gets no Update calls, so its
        /// cooldown label stops refreshing.
        /// </summary>
        public bool V_bVisible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }

        /// <summary>
        /// Last remaining-seconds value written to the cooldown label; Update rewrites the label
        /// only when the computed value differs from it.
        /// </summary>
        private int m_iLastTime = 0;

        private bool m_IsLastChapterTranTask = false;
        public bool V_IsLastChapterTranTask
        {
            get { return m_IsLastChapterTranTask; }
            set { m_IsLastChapterTranTask = value; }
        }
        /// <summary>
        /// Write-only here and read only in ResLevelOrFightScoreChange, so it must be set before a
        /// level or fight-score change reaches a KillMonsterRecommend row.
        /// </summary>
        private MainTaskModel m_MainTaskModel;
        public MainTaskModel V_MainTaskModel
        {
            set
            {
                m_MainTaskModel = value;
            }
        }
        public EM_TaskType V_TaskType
        {
            set
            {
                m_TaskType = value;
            }
        }
        /// <summary>
        /// Hides the lead effect, finish lead, break box and monster-change marker so the row
        /// starts neutral. It calls Init with the user model before BindModel so both bindings
        /// refer to that model.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            m_TaskLeadEffect.F_SetVisible(false);
            m_TaskLeadFinish.SetActive(false);
            m_TaskBreakBox.SetActive(false);
            m_TaskLeadEffect.F_ShowMonsterChange(false);
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_Property.LEVEL, ResLevelOrFightScoreChange);
            BindModel(EM_Property.FIGHTSCORE, ResLevelOrFightScoreChange);
        }
        /// <summary>
        /// Acts only for KillMonsterRecommend rows. It rebuilds the target text from the main task
        /// model. If the text changed, it shows the monster-change marker, then either the
        /// first-time guide or, once that guide is obsolete, the map guide when the current map is
        /// listed.
        /// </summary>
        private void ResLevelOrFightScoreChange(params object[] p)
        {
            if(m_TaskType == EM_TaskType.KillMonsterRecommend)
            {
                string tex = m_TaskTarget.text;
                m_TaskTarget.text = m_MainTaskModel.F_GetLeadTaskTarget();
                // An identical rebuilt text stops here: no marker and no guide.
                if (tex.CompareTo(m_TaskTarget.text)!=0)
                {
                    m_TaskLeadEffect.F_ShowMonsterChange(true);
                    if (!GuideMgr.GetInstance().F_IsGuideObsolete(EM_GuideType.FirstTaskMonsterChange))
                    {
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.FirstTaskMonsterChange);
                    }else
                    {
                        // Global config 1425 holds a semicolon-separated list that is compared as
                        // strings with the current map id.
                        var cGlobalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1425);
                        if(cGlobalConfig != null)
                        {
                            if (!string.IsNullOrEmpty(cGlobalConfig.q_string_value))
                            {
                                // For example, a value "101;205" with current map 205 matches the
                                // second entry, shows the map guide and returns at that first
                                // match. A missing entry, an empty value or no match shows
                                // nothing.
                                string[] iNumList = cGlobalConfig.q_string_value.Split(';');
                                for (int index = 0; index < iNumList.Length; ++index)
                                {
                                    if (SceneMgr.GetInstance().V_CurrentMapId.ToString().CompareTo(iNumList[index]) == 0)
                                    {
                                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.MapTaskMonsterChange);
                                        return;
                                    }
                                }
                            }  
                        } 
                    }
                }
            }
        }
        /// <summary>
        /// Each of the four F_Show state methods turns one of target text, take reward, take ten
        /// reward and cooldown on and the other three off. F_RunTask reads which one is active to
        /// choose the click action.
        /// </summary>
        public void F_ShowTargetText()
        {
            m_TargetText.SetActive(true);
            m_TakeReward.SetActive(false);
            m_TakeTenReward.SetActive(false);
            m_TakeCD.gameObject.SetActive(false);
        }

        public void F_ShowTakeReward()
        {
            m_TargetText.SetActive(false);
            m_TakeReward.SetActive(true);
            m_TakeTenReward.SetActive(false);
            m_TakeCD.gameObject.SetActive(false);
        }

        /// <summary>
        /// Only changes the text on the take-reward object when it carries a UILabel; it does not
        /// change which state is visible.
        /// </summary>
        public void F_SetTakeRewardText(string tex)
        {
            UILabel takeRewardText = m_TakeReward.GetComponent<UILabel>();
            if (takeRewardText != null)
            {
                takeRewardText.text = tex;
            }
        }

        public void F_ShowTakeTenReward()
        {
            m_TargetText.SetActive(false);
            m_TakeReward.SetActive(false);
            m_TakeTenReward.SetActive(true);
            m_TakeCD.gameObject.SetActive(false);
        }

        public void F_ShowTakeCD()
        {
            m_TargetText.SetActive(false);
            m_TakeReward.SetActive(false);
            m_TakeTenReward.SetActive(false);
            m_TakeCD.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the shoe guide and sends the network notice, clears the monster-change marker and
        /// both its guides, and hides the first daily-run guide for daily tasks. It then sends a
        /// run request whose flags differ from the one F_RunTask sends (true, false, false, true
        /// instead of true, true, false, false).
        /// </summary>
        public void F_FastTransfer()
        {
            F_ShowShoeGuide(false, true);
            F_ShowMonsterChange(false);
            if (V_TaskPayType == EM_TaskPayType.DailyTask)
            {
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.FirstRunDailyTask);
            }
            TaskMgr.GetInstance().v_net.F_RunTask(V_TaskPayType, V_iTaskId, true, false, false, true);
        }

        /// <summary>
        /// A null model, v_bGuide false or guide type 1 hides the lead effect. Types 0 and 3 show
        /// the guide text, type 2 shows the arrow and always hides the finish effect, and any other
        /// type leaves the effect as it was.
        /// </summary>
        public void F_ShowGuideEffect(TaskGuideModel gm)
        {
            if (m_TaskLeadEffect != null)
            {
                if (gm == null || !gm.v_bGuide || gm.v_GuideType == 1)
                {
                    m_TaskLeadEffect.F_SetVisible(false);
                }
                else
                {
                    if (gm.v_GuideType == 0)
                    {
                        m_TaskLeadEffect.F_SetVisible(true);
                        m_TaskLeadEffect.F_ShowLeadText(gm.v_GuideText);
                        // The finish effect can only be kept, never turned on, here. If it is
                        // active with guide text "Go" it is hidden; if the text is empty it stays
                        // shown.
                        if (m_FinishEffect.activeSelf)
                        {
                            F_ShowFinish(string.IsNullOrEmpty(gm.v_GuideText));
                        }
                    }
                    else if (gm.v_GuideType == 2)
                    {
                        m_TaskLeadEffect.F_SetVisible(true);
                        m_TaskLeadEffect.F_ShowLeadArrow();
                        F_ShowFinish(false);
                    }
                    else if (gm.v_GuideType == 3)
                    {
                        m_TaskLeadEffect.F_SetVisible(true);
                        m_TaskLeadEffect.F_ShowLeadText(gm.v_GuideText);
                        if (m_FinishEffect.activeSelf)
                        {
                            F_ShowFinish(string.IsNullOrEmpty(gm.v_GuideText));
                        }
                    }
                }
            }
        }
        public void F_ShowGuide(bool bShow)
        {
            if (m_TaskLeadEffect != null)
            {
                m_TaskLeadEffect.F_ShowGuide(bShow);
            }
        }
        public void F_ShowFront(bool bShow)
        {
            m_Front.SetActive(bShow);
        }

        public void F_ShowGuideLead(bool bShow)
        {
            if (m_TaskLeadEffect != null)
            {
                m_TaskLeadEffect.F_ShowGuideLead(bShow);
            }
        }

        /// <summary>
        /// Showing re-parents the shared m_ShoeGuide under this row and resets its local transform
        /// so it sits at the row's origin. Hiding deactivates it and, when bHideShow is true, sends
        /// F_ShoeGuide(false, 0). Calls that do not change m_bShoeGuide do nothing, so repeated
        /// hides send nothing more.
        /// </summary>
        public void F_ShowShoeGuide(bool bShow, bool bHideShow)
        {
            if (bShow)
            {
                if (!m_bShoeGuide)
                {
                    m_ShoeGuide.transform.parent = transform;
                    m_ShoeGuide.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    m_ShoeGuide.transform.localRotation = Quaternion.identity;
                    m_ShoeGuide.transform.localScale = Vector3.one;
                    m_ShoeGuide.SetActive(true);
                    m_bShoeGuide = true;
                }
            }
            else
            {
                if (m_bShoeGuide)
                {
                    m_ShoeGuide.SetActive(false);
                    if (bHideShow)
                    {
                        TaskMgr.GetInstance().v_net.F_ShoeGuide(false, 0);
                    }
                    m_bShoeGuide = false;
                }
            }
        }
        public void F_ShowFinish(bool bShow)
        {
            if (m_FinishEffect != null)
            {
                m_FinishEffect.SetActive(bShow);
            }
        }
        public void F_ShowFinishLead(bool bShow)
        {
            if (m_TaskLeadFinish != null)
            {
                m_TaskLeadFinish.SetActive(bShow);
            }
        }
        public void F_SetBreakLead(TaskBreakEffect tb, List<BreakLead> bl)
        {
            m_BreakEffect = tb;
            m_BreakLeadList = bl;
        }
        public void F_SetTaskLeadView(TaskLeadView tl)
        {
            m_TaskLeadView = tl;
        }
        public void F_ShowSelBack(bool bShow)
        {
            m_SelBack.SetActive(bShow);
        }
        /// <summary>
        /// Toggles the fast-transfer button and moves the front text to x = 50 while the button is
        /// shown and back to x = 0 when it is hidden.
        /// </summary>
        public void F_ShowShoe(bool bShow)
        {
            m_FastTransfer.gameObject.SetActive(bShow);
            if (bShow)
            {
                m_FrontText.transform.localPosition = new Vector3(50.0f, 0.0f, 0.0f);
            }
            else
            {
                m_FrontText.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            }
        }

        public void F_ShowMonsterChange(bool show)
        {
            m_TaskLeadEffect.F_ShowMonsterChange(show);
            // Hiding the marker also hides both monster-change guides that
            // ResLevelOrFightScoreChange may have opened.
            if(!show)
            {
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.FirstTaskMonsterChange);
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.MapTaskMonsterChange);
            }
        }

        /// <summary>
        /// Selects this row in the owning view. Only for daily tasks, it then opens a two-button
        /// system alert. The quick-finish message, with 0 and the daily model id, is sent only when
        /// the alert reports true as its first parameter; other pay types get the selection alone.
        /// </summary>
        public void F_ReqQuickFinshTask()
        {
            if(m_TaskLeadView != null)
            {
                m_TaskLeadView.F_SelTaskItem(this);
            }
            if (V_TaskPayType == EM_TaskPayType.DailyTask)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
                {
                    var alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        string tex = TaskText.v_ShuangBeiLingQuRiChangRiWu;
                        alert.F_Refresh(tex, string.Empty, string.Empty,string.Empty,0);
                    }
                }, (type, param) =>
                {
                    if (param != null && param.Length > 0)
                    {
                        // param[0] is expected to be a bool; the cast throws for any other type.
                        bool b = (bool)param[0];
                        if (b)
                        {
                            TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_ModelId);
                        }
                    }
                }, false);
            }
        }

        /// <summary>
        /// Selects the row and hides the shoe guide, then goes through the checks in order.
        /// Promotion transfer tasks open the promotion window and stop. Main tasks open the task
        /// window at the lead tab. Other tasks act on whichever state object is active, checked in
        /// the order target text, take reward, ten reward, cooldown.
        /// </summary>
        public void F_RunTask()
        {
            if (m_TaskLeadView != null)
            {
                m_TaskLeadView.F_SelTaskItem(this);
            }
            F_ShowShoeGuide(false, true);
            if (m_TaskPayType == EM_TaskPayType.TransTask)
            {
                // Applies when the row is flagged as the last chapter's transfer task or when the
                // promotion model opens the fifth transfer UI for this id.
                if (V_IsLastChapterTranTask || PromotionMgr.GetInstance().V_model.F_IsTaskOpenFifthTransUI(V_iTaskId))
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinPromotionJob, true, null, true);
                    return;
                }
            }

            if (m_TaskPayType == EM_TaskPayType.MainTask)
            {
                // Static flag set before the window opens; TakeExtraReward and TakeCDReward set it
                // false for daily tasks instead.
                MainTaskView.v_bSelAcceptTask = true;
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTask, true, panel =>
                {
                    var winTask = panel as WinTaskView;
                    if (winTask != null)
                    {
                        winTask.F_ShowIndexTab((int)EM_WinTaskTab.TaskLead);
                    }
                });
            }
            else if (m_TargetText.activeSelf)
            {
                // UpdateBreak refreshes the models first so m_ShowBreakLead reflects current break
                // entries. When an entry must be shown, the break effect is attached to this row's
                // break box unless it is already showing; otherwise the task runs.
                UpdateBreak();
                if (m_ShowBreakLead)
                {
                    if (m_BreakEffect != null)
                    {
                        if (!m_BreakEffect.V_bShowBreak)
                        {
                            m_BreakEffect.F_ShowBreakEffect(m_iTaskId, m_TaskBreakBox, m_BreakLeadList);
                        }
                    }

                }
                else
                {
                    TaskMgr.GetInstance().v_net.F_RunTask(V_TaskPayType, V_iTaskId, true, true, false, false);
                    if (V_TaskPayType == EM_TaskPayType.DailyTask)
                    {
                        GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.FirstRunDailyTask);
                    }
                    if (m_TaskLeadEffect != null)
                    {
                        m_TaskLeadEffect.F_ShowMonsterChange(false);
                    }
                }
            }
            else if (m_TakeReward.activeSelf)
            {
                // The take-reward state sends the same run request as the target-text path, but
                // without the break check or hiding the guides.
                TaskMgr.GetInstance().v_net.F_RunTask(V_TaskPayType, V_iTaskId, true, true, false, false);
            }
            else if (m_TakeTenReward.activeSelf)
            {
                TakeExtraReward();
            }
            else if (m_TakeCD.activeSelf)
            {
                TakeCDReward();
            }
        }

        /// <summary>
        /// Daily tasks open the task window at the reward tab, and guild tasks open the guild
        /// window at its task tab. Any other pay type only selects the row. TakeCDReward repeats
        /// these steps exactly.
        /// </summary>
        public void TakeExtraReward()
        {
            if (m_TaskLeadView != null)
            {
                m_TaskLeadView.F_SelTaskItem(this);
            }
            if (m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                MainTaskView.v_bSelAcceptTask = false;
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTask, true, panel =>
                {
                    var winTask = panel as WinTaskView;
                    if (winTask != null)
                    {
                        winTask.F_ShowIndexTab((int)EM_WinTaskTab.TaskReward);
                    }
                });
            }
            else if (m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.Guild, true, panel =>
                {
                    var winTask = panel as WinGuildView;
                    if (winTask != null)
                    {
                        // OpenGuildTask is stored as "true" only once the opened panel really is a
                        // WinGuildView.
                        DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.OpenGuildTask, "true");
                        winTask.F_ShowIndexTab((int)EM_GuildTab.Task);
                    }
                });
            }
        }

        public void TakeCDReward()
        {
            if (m_TaskLeadView != null)
            {
                m_TaskLeadView.F_SelTaskItem(this);
            }
            if (m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                MainTaskView.v_bSelAcceptTask = false;
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTask, true, panel =>
                {
                    var winTask = panel as WinTaskView;
                    if (winTask != null)
                    {
                        winTask.F_ShowIndexTab((int)EM_WinTaskTab.TaskReward);
                    }
                });
            }
            else if (m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.Guild, true, panel =>
                {
                    var winTask = panel as WinGuildView;
                    if (winTask != null)
                    {
                        DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.OpenGuildTask, "true");
                        winTask.F_ShowIndexTab((int)EM_GuildTab.Task);
                    }
                });
            }
        }

        /// <summary>
        /// Resets m_ShowBreakLead and, when a break list exists, refreshes break data before
        /// testing it. Daily and guild tasks refresh their own task model. Other tasks update
        /// global values and refresh acceptance on this id's main task model when one exists. The
        /// loop then sets the flag if any entry has v_bShow.
        /// </summary>
        private void UpdateBreak()
        {
            m_ShowBreakLead = false;
            if(m_BreakLeadList != null)
            {
                if (m_TaskPayType == EM_TaskPayType.DailyTask || m_TaskPayType == EM_TaskPayType.GuildTask)
                {
                    DailyTaskModel dtm = null;
                    if (m_TaskPayType == EM_TaskPayType.DailyTask)
                    {
                        dtm = TaskMgr.GetInstance().v_model.V_DailyTaskModel;
                    }
                    else
                    {
                        dtm = TaskMgr.GetInstance().v_model.V_GuildTaskModel;
                    }
                    dtm.F_RefreshBreak();
                }
                else
                {
                    TaskMgr.GetInstance().v_model.F_UpdateGlobalValue();
                    MainTaskModel tm = TaskMgr.GetInstance().v_model.F_GetMainTypeTask(V_iTaskId);
                    if (tm != null)
                    {
                        tm.F_RefreshAccept();
                    }
                }      
                for (int index = 0; index < m_BreakLeadList.Count; ++index)
                {
                    if(m_BreakLeadList[index].v_bShow)
                    {
                        m_ShowBreakLead = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs each frame only for daily and guild rows. Remaining seconds are the model cooldown
        /// minus server time; negative values are ignored and the label changes only when the value
        /// changes. For example, 3725 gives h = 1 with 125 left, m = 2 and s = 5. At zero, with an
        /// extra reward available, the row switches to the ten-reward state.
        /// </summary>
        private void Update()
        {
            if(m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                int time = TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_CD - BattleMgr.V_ServerTime;
                if (time >= 0 && time != m_iLastTime)
                {
                    m_iLastTime = time;
                    int hour = m_iLastTime;
                    int h = hour / 3600;
                    hour -= h * 3600;
                    int m = hour / 60;
                    hour -= m * 60;
                    int s = hour;
                    m_CDShow.text = TaskStrParser.F_GetDailyCDTime(h, m, s);
                    if(h == 0 && m == 0 && s == 0 && TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_HasExtraReward)
                    {
                        F_ShowTakeTenReward();
                    }
                }
            }
            else if(m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                // Mirrors the daily branch using the guild task model's cooldown and extra-reward
                // flag.
                int time = TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_CD - BattleMgr.V_ServerTime;
                if (time >= 0 && time != m_iLastTime)
                {
                    m_iLastTime = time;
                    int hour = m_iLastTime;
                    int h = hour / 3600;
                    hour -= h * 3600;
                    int m = hour / 60;
                    hour -= m * 60;
                    int s = hour;
                    m_CDShow.text = TaskStrParser.F_GetDailyCDTime(h, m, s);
                    if (h == 0 && m == 0 && s == 0 && TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_HasExtraReward)
                    {
                        F_ShowTakeTenReward();
                    }
                }
            }
        }
    }
}
