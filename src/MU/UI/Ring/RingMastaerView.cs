/*
 * Displays the mastery choices for one ring and sends select or cancel requests for them.
 * F_SetData fills the skill header. It reuses or clones RingMasteryItem rows for the ring's
 * mastery configs, filtered by ring id and the player's base job, and shows the dungeon button
 * only when the ring's run state allows it. Each row calls back into F_SelectRingMasteryHandler,
 * which records the chosen row and lets UpdateBtnState decide which of the select, cancel and tip
 * objects are visible. A RingMasteryChange message from the ring model re-runs F_SetData with the
 * same ring, and disabling the panel clears the ring and the selection.
 */
using UnityEngine;
using MU.Base;
using MU;
using MU.Data.Config;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using MU.Base.Ring;
using MU.Base.Task;
using Core.Panel;
using MU.Define;
using Core.Timer;
using MU.Entity;
using MU.Common;
using MU.Manager;
using MU.Ring;

namespace MU.UI.Ring
{
    public class RingMastaerView :BaseTabPanel
    {
        [SerializeField]
        UILabel m_SkillNameL;

        [SerializeField]
        UISprite m_IconS;

        [SerializeField]
        UILabel m_SkillDescL;

        [SerializeField]
        GameObject m_RingMasterItemGo;

        [SerializeField]
        UIGrid m_RingMasterGrid;

        [SerializeField]
        UIButton m_SelectMasteryBtn;

        [SerializeField]
        UIButton m_CancelMasteryBtn;

        [SerializeField]
        UIButton m_EnterDugenBtn;

        [SerializeField]
        GameObject m_CanSelectRedGo;

        [SerializeField]
        GameObject m_tipGo;

        [SerializeField]
        GameObject m_EnterEffectGo;

        /// <summary>
        /// Ring currently shown. It is null until F_SetData runs and is reset to null in OnDisable,
        /// so the next F_SetData hides all rows and clears the selection.
        /// </summary>
        private RingData m_SelectRing = null;

        /// <summary>
        /// Pool of row components that grows on demand in F_SetData and is never shrunk; rows
        /// beyond the current config count are reused later instead of destroyed.
        /// </summary>
        private List<RingMasteryItem> m_MasteryItemGoList = new List<RingMasteryItem>();

        /// <summary>
        /// Row the player last picked; its V_ConfigId is the mastery id sent by the select and
        /// cancel requests.
        /// </summary>
        private RingMasteryItem m_SelectRingMasteryItem = null;

        protected override void Awake()
        {
            base.Awake();
            // The buttons are wired once, and the handlers read m_SelectRing and
            // m_SelectRingMasteryItem only when clicked.
            EventDelegate.Add(this.m_SelectMasteryBtn.onClick, F_SelectMasteryBtnHandler);

            EventDelegate.Add(this.m_CancelMasteryBtn.onClick, F_CancelMasteryBtnHandler);

            EventDelegate.Add(this.m_EnterDugenBtn.onClick, F_EnterDungenBtnHandler);
        }

        void Start()
        {
            // Init attaches the panel to the ring model before BindModel subscribes it to mastery
            // changes.
            Init(RingMgr.GetInstance().v_model);
            BindModel(EM_RingModelMsg.RingMasteryChange, UpdateMasteryShow);
        }

        protected override void OnDestroy()
        {
            // Undoes the subscription made in Start.
            UnBindModel(EM_RingModelMsg.RingMasteryChange ,UpdateMasteryShow);
        }

        private void UpdateMasteryShow(params object[] args)
        {
            // Re-applies the current ring. Because the ring id is unchanged, F_SetData keeps the
            // selected row and only refreshes row data and buttons; if no ring is shown, the call
            // just hides the rows and clears the selection.
            F_SetData(m_SelectRing);
        }

        void F_SelectMasteryBtnHandler()
        {
            // A request goes out only when a ring and a row are chosen and the row's mastery id is
            // nonzero; V_ConfigId returns 0 for a row without config, so such rows send nothing.
            if (null != m_SelectRing && null != m_SelectRingMasteryItem && 0 != m_SelectRingMasteryItem.V_ConfigId)
            {
                RingMgr.GetInstance().v_net.F_ReqSelectDrogonRingMysteryMessage(m_SelectRing.v_RingConfig.q_id, m_SelectRingMasteryItem.V_ConfigId);
            }
        }

        void F_CancelMasteryBtnHandler()
        {
            if (null != m_SelectRing && null != m_SelectRingMasteryItem && 0 != m_SelectRingMasteryItem.V_ConfigId)
            {
                // Nothing on this panel changes here; rows and buttons update when a
                // RingMasteryChange message re-runs F_SetData.
                RingMgr.GetInstance().v_net.F_ReqCancleDrogonRingMysteryMessage(m_SelectRing.v_RingConfig.q_id, m_SelectRingMasteryItem.V_ConfigId);
            }
        }

        void F_EnterDungenBtnHandler()
        {
            // The ring window is closed first, then the player is routed toward the target of the
            // five-ring task, if there is one.
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinRing);
            MainTaskModel taskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetFiveRingTaskModel();
            if (taskModel != null)
            {
                // A positive end NPC means the task target is a known NPC: the current target is
                // cleared, the NPC is recorded for tracing, auto fight is switched off, and the
                // player jump-moves to the NPC's grid position converted to world space.
                if (taskModel.V_TaskConfig.q_endnpc > 0)
                {
                    CNpc npcData = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(taskModel.V_TaskConfig.q_endnpc);
                    if (npcData != null)
                    {
                        Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(null, true);
                        Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_SetTraceNpcId(npcData.q_id);
                        if (Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
                        {
                            Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                        }
                        Vector3 pos = MU.Entity.EntityPos.F_Grid2World(npcData.q_x, npcData.q_y);
                        // The callback reads the traced id back from the user view rather than
                        // using npcData. It then selects that NPC's view only if one is present in
                        // the NPC list.
                        Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_JumpMapMove(npcData.q_map, pos, 3, delegate {
                            long npcTraceNpcId = Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_GetTraceNpcId();
                            Scence.Battle.EntityView.EntityView targetView = Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_GetNpcByModelId((int)npcTraceNpcId);
                            if (targetView != null)
                            {
                                Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(targetView, true);
                            }
                        });
                    }
                }
                else
                {
                    // Without an end NPC, the task's open-UI string is split on underscores and
                    // its fourth field is parsed as an NPC id; for example "a_b_c_1001" yields NPC
                    // 1001.
                    string[] curMsg = taskModel.V_TaskConfig.q_openui.Split('_');
                    if (curMsg.Length > 3)
                    {
                        CNpc npcData = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(int.Parse(curMsg[3]));
                        // Only an NPC tied to a ring chapter leads to the dungeon window, and its
                        // chapter is passed in as the timer argument.
                        if (npcData.q_ring_chapter > 0)
                        {
                            // When the timer fires, the dungeon window is shown, asked to check
                            // the chapter, and then deactivated at once, so the chapter request
                            // runs without the window staying on screen.
                            TimerHeap.AddTimer<int>(50, 0, delegate(int chapter)
                                {
                                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinRingDungeon, false, delegate(BaseWindow basewWin)
                                        {
                                            WinRingDungeonView win = basewWin as WinRingDungeonView;
                                            if (win != null)
                                            {
                                                win.F_ReqCheckChapter(chapter);
                                                win.gameObject.SetActive(false);
                                            }
                                        }, true, false, false);
                                }, npcData.q_ring_chapter, 0);
                        }
                    }
                }
            }
            // Runs on every click, whether or not a task or NPC was found, and hides the ring
            // challenge guide.
            Scence.Battle.GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Ring2ChallengeFindNpcGuide, true);
        }

        public void F_SetData(RingData Data)
        {
            // Showing the first ring or switching to another ring hides every pooled row and drops
            // the selection; refreshing the same ring keeps both.
            if (null == m_SelectRing || m_SelectRing.v_RingConfig.q_id != Data.v_RingConfig.q_id)
            {
                for (int i = 0; i < m_MasteryItemGoList.Count; i++)
                {
                    m_MasteryItemGoList[i].gameObject.SetActive(false);
                }
                F_CleanSelect();
            }
            m_SelectRing = Data;
            if (null != m_SelectRing)
            {
                // Masteries are filtered by the player's base job, not by the current job.
                EM_JobSystemType BaseJob = UtilJob.F_GetBaseJob(Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job);
                m_SkillDescL.text = m_SelectRing.v_SkillExplain;
                string curIconName = m_SelectRing.v_SkillIcon;
                if (!string.IsNullOrEmpty(curIconName))
                {
                    SetIcon(Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, curIconName), curIconName);
                }
                m_SkillNameL.text = string.Format(Localization.Get("design_ringmastery_skill"), m_SelectRing.v_SkillName);
                List<CRingmastery> configList = DBMgr.GetInstance().V_RingConfigDB.F_GetRingMasteryListByRIdAndJob(m_SelectRing.v_RingConfig.q_id, (int)BaseJob);

                RingMasteryItem curItem = null;
                for (int i = 0; i < configList.Count; i++)
                {
                    // Rows are cloned only when the config list is longer than the pool. For
                    // example, a pool of 3 and 5 configs reuses the first three rows and clones
                    // two new ones from the template.
                    if (i >= m_MasteryItemGoList.Count)
                    {
                        GameObject newItem = GameObject.Instantiate(this.m_RingMasterItemGo);
                        newItem.SetActive(true);
                        m_RingMasterGrid.AddChild(newItem.transform);

                        newItem.transform.localScale = Vector3.one;
                        curItem = newItem.GetComponent<RingMasteryItem>();
                        // v_bGet tells each row whether the ring is obtained, which decides
                        // whether the row can be selected at all.
                        curItem.F_SetData(configList[i], F_SelectRingMasteryHandler, m_SelectRing.v_bGet);
                        m_MasteryItemGoList.Add(curItem);
                    }
                    else
                    {
                        curItem = m_MasteryItemGoList[i];
                        curItem.gameObject.SetActive(true);
                        curItem.F_SetData(configList[i], F_SelectRingMasteryHandler, m_SelectRing.v_bGet);
                    }
                }

                // The dungeon button needs a non-negative run state and the open flag, and the
                // enter effect is shown only for ring ids 40 and 41.
                if (m_SelectRing.v_iRunState >= 0 && m_SelectRing.v_bRunStateOpen)
                {
                    this.m_EnterEffectGo.SetActive((m_SelectRing.v_RingConfig.q_id == 40) || (m_SelectRing.v_RingConfig.q_id == 41));
                    NGUITools.SetActive(m_EnterDugenBtn.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(m_EnterDugenBtn.gameObject, false);
                    this.m_EnterEffectGo.SetActive(false);
                }
                // Called last so the buttons reflect the rows just refreshed, including a row that
                // selected itself through the handler during its own F_SetData.
                UpdateBtnState();
            }
        }

        void SetIcon(string iconPath, string iconName)
        {
            Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_IconS, iconPath, false, iconName, null);
        }

        public void F_SetVisible(bool bVisible)
        {
            gameObject.SetActive(bVisible);
        }

        void OnDisable()
        {
            // Clearing the ring here makes the next F_SetData treat any ring as new.
            m_SelectRing = null;
            F_CleanSelect();
        }

        void F_SelectRingMasteryHandler(RingMasteryItem slectItem)
        {
            // Only one row shows as selected: all highlights are cleared before UpdateBtnState
            // marks the new row.
            for (int i = 0; i < m_MasteryItemGoList.Count; i++)
            {
                m_MasteryItemGoList[i].F_SetSelected(false);
            }
            m_SelectRingMasteryItem = slectItem;
            UpdateBtnState();
        }

        /// <summary>
        /// With no row picked, or with the ring not obtained, both buttons and the tip are hidden;
        /// the same happens when the mastery cannot be activated. Otherwise cancel shows if this
        /// mastery is the one selected, and select shows if not, and the tip is shown in both of
        /// those cases.
        /// </summary>
        private void UpdateBtnState()
        {
            if (null != m_SelectRingMasteryItem)
            {
                m_SelectRingMasteryItem.F_SetSelected(true);
                // m_SelectRing is non-null here, because each path that clears the ring also
                // clears the selected row.
                if (m_SelectRing.v_bGet)
                {
                    if (!RingMgr.GetInstance().v_model.F_ISMasteryCanActive(m_SelectRingMasteryItem.V_ConfigKey))
                    {
                        NGUITools.SetActive(m_CancelMasteryBtn.gameObject, false);
                        NGUITools.SetActive(m_SelectMasteryBtn.gameObject, false);
                        m_tipGo.SetActive(false);
                    }
                    else
                    {
                        if (RingMgr.GetInstance().v_model.F_ISSelectMasteryByMasteryId(m_SelectRingMasteryItem.V_RingId, m_SelectRingMasteryItem.V_ConfigId))
                        {
                            NGUITools.SetActive(m_CancelMasteryBtn.gameObject, true);
                            NGUITools.SetActive(m_SelectMasteryBtn.gameObject, false);
                        }
                        else
                        {
                            NGUITools.SetActive(m_CancelMasteryBtn.gameObject, false);
                            NGUITools.SetActive(m_SelectMasteryBtn.gameObject, true);

                            // The red dot is only updated on this branch, where the select button
                            // is visible.
                            m_CanSelectRedGo.SetActive(RingMgr.GetInstance().v_model.F_HasCanButNotSelectTip(m_SelectRing));
                        }
                        m_tipGo.SetActive(true);
                    }
                }
                else
                {
                    NGUITools.SetActive(m_CancelMasteryBtn.gameObject, false);
                    NGUITools.SetActive(m_SelectMasteryBtn.gameObject, false);
                    m_tipGo.SetActive(false);
                }
            }
            else
            {
                NGUITools.SetActive(m_CancelMasteryBtn.gameObject, false);
                NGUITools.SetActive(m_SelectMasteryBtn.gameObject, false);
                m_tipGo.SetActive(false);
            }
        }

        /// <summary>
        /// Resets the selection visuals and hides all three buttons; the dungeon button only
        /// returns through F_SetData.
        /// </summary>
        private void F_CleanSelect()
        {
            for (int i = 0; i < m_MasteryItemGoList.Count; i++)
            {
                m_MasteryItemGoList[i].F_SetSelected(false);
            }
            NGUITools.SetActive(m_EnterDugenBtn.gameObject, false);
            NGUITools.SetActive(m_CancelMasteryBtn.gameObject, false);
            NGUITools.SetActive(m_SelectMasteryBtn.gameObject, false);
            m_SelectRingMasteryItem = null;
        }
    }

}
