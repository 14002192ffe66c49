/*
 * Drives the fifth job-promotion panel, which shows the player's current promotion stage, its task
 * targets, the stat bonuses from lit soul grids and the grid slots that can be lit next. Start
 * binds the panel to promotion, task, player-property and bag events, then calls RefreshAll, which
 * reloads the current task record into m_CurTaskModel before every section redraws from it. Player
 * actions go out through the task and promotion network calls, and their results return as events
 * that trigger another refresh or an effect. m_selectedChip holds the grid id that the light-up
 * button will request, and SelectNextChip resets it after each change.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Core.Panel;
using Core;
using Core.Timer;
using MU;
using MU.Bag;
using MU.Common;
using MU.Effect;
using MU.Data;
using MU.Data.Config;
using MU.Task;
using MU.Base;
using MU.Base.Task;
using MU.Property;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.Promotion
{
    public class PanelFifthPromotionJob : Core.Panel.BaseTabPanel
    {
        /// <summary>
        /// Task record for the current promotion index, reloaded by RefreshCurTask; it stays null
        /// when no record exists, and every method that reads it checks for null first.
        /// </summary>
        private MainTaskModel m_CurTaskModel;					// 当前转职五进度的完成任务记录

		#region UI相关
		// 左上
		[SerializeField]
		private GameObject m_TipsRoot;							// tips提示的root
		[SerializeField]
		private GameObject m_AttributeRoot;						// 属性信息的root
		// 左下
		[SerializeField]
		private GameObject m_ShowTaskRoot;						// 显示龙魂任务的节点
		[SerializeField]
		private GameObject m_NoShowTaskRoot;					// 无当前龙魂任务显示节点
		[SerializeField]
		private UILabel m_NoTaskLabel;							// 无任务显示的tips
		[SerializeField]
		private UILabel m_CurStageAllTasks;						// 当前进度阶段的所有任务信息
		[SerializeField]
		private UILabel m_StageLabel;							// 当前阶段名称
		// 左上属性相关
		[SerializeField]
		private UILabel m_curAttackLab;
		[SerializeField]
		private UILabel m_curdefLab;
		[SerializeField]
		private UILabel m_curHpLab;
		[SerializeField]
		private UILabel m_NextAttackLab;
		[SerializeField]
		private UILabel m_NextdefLab;
		[SerializeField]
		private UILabel m_NextHpLab;
		[SerializeField]
		private GameObject m_FinalAttriRoot;
		[SerializeField]
		private GameObject m_HideFinalAttriRoot;
		[SerializeField]
		private UILabel m_FinalAttackLab;
		[SerializeField]
		private UILabel m_FinaldefLab;
		[SerializeField]
		private UILabel m_FinalHpLab;
		// 右上
		[SerializeField]
		private UILabel m_curJobName;							// 当前转职名字
		[SerializeField]
		private UILabel m_nextJobName;							// 下一转职名字
		// 右下
		[SerializeField]
		private UIButton m_LightUpBtn;							// 龙魂点亮按钮
		[SerializeField]
		private GameObject m_LightUpBtnEff;
		[SerializeField]
		private UIButton m_BeginStageBtn;						// 开始试炼按钮
		[SerializeField]
		private UILabel m_BeginStageLbl;						// 开始试炼按钮文本
		[SerializeField]
		private UIButton m_DoTaskBtn;							// 去完成任务按钮
		[SerializeField]
		private GameObject m_btnEff;							// 按钮特效

		// 动态特效
		[SerializeField]
		private GameObject m_SummonDragonEff;					// 召唤龙魂点亮特效
		[SerializeField]
		private GameObject m_OpenStageFirstChipEff;				// 点亮龙魂晶片动效
		#endregion

		#region 晶格魂器界面选中龙魂
		[SerializeField]
		private List<FifthTransStageItem> m_StageObjs;			// 进度格子
		[SerializeField]
		private List<SoulGridItem> m_DragonChipList;			// 龙魂个数
		[SerializeField]
		private GameObject m_DragonBlackBg;						// 放置龙魂格子背景
		[SerializeField]
		private GameObject m_DragonEffBg;						// 播放龙魂背景
		[SerializeField]
		private GameObject m_EnterNewStageDragEff;				// 播放进度切换的特效
		[SerializeField]
		private GameObject m_DragChipsRoot;						// 进度切换前隐藏龙魂root节点
		[SerializeField]
		private GameObject m_EnterNewStageDragEffParent;		// 播放进度切换特效的parent节点
		#endregion

		/// <summary> 当前选中的龙魂 </summary>
		private int m_selectedChip = -1;

		/// <summary> 转职职业 </summary>
		[SerializeField]
		protected int m_PromotionJob = 1;

        /// <summary>
        /// Init must receive the model before any event binding or refresh, because the refresh
        /// methods below read PromotionMgr's model directly.
        /// </summary>
        private void Start()
        {
			PromotionJobModel model = PromotionMgr.GetInstance().V_model;
			Init(model);

			// 龙魂增加
			BindModel(EM_PromotionEventType.LightUpDragonChip, LightUpSoulGrid);
			BindModel(EM_PromotionEventType.OpenDragonChips, OnRefreshDragonClips);
			// 增加任务监听事件
			string name = TaskMgr.GetInstance().v_model.GetModelName();
            // Task-model event names are the model name followed by the enum name, so the exact
            // same strings must be rebuilt in OnDestroy for removal to match.
            TaskMgr.GetInstance().v_model.AddEventHandler(name + EM_TaskModel.ResMainTaskChangeMessage.ToString(), OnMainTaskChange);
			TaskMgr.GetInstance().v_model.AddEventHandler(name + EM_TaskModel.ResTaskFinsh.ToString(), OnCompleteTask);
            // 增加经验等监听
            name = BattleMgr.GetInstance().V_UserModel.GetModelName();
            // Experience and bag changes only redraw the bottom buttons, and a job change only
            // redraws the stage items.
            BattleMgr.GetInstance().V_UserModel.AddEventHandler(name + EM_Property.EXP.ToString(), OnExpChange);
            BattleMgr.GetInstance().V_UserModel.AddEventHandler(name + EM_Property.JOB.ToString(), OnJobChange);
            // 背包变化事件监听
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnRecvBagInfo);

			// 事件绑定
			EventDelegate.Add(m_BeginStageBtn.onClick, OnClickBeginStage);
			EventDelegate.Add(m_DoTaskBtn.onClick, OnClickDoTask);
			EventDelegate.Add(m_LightUpBtn.onClick, OnClickLightUp);

			// 职业信息刷新
			RefreshJobName();
			// 整体刷新界面
			RefreshAll(1);

            // 设置当前选中的龙魂，即下一个可点亮的龙魂
            SelectNextChip();
        }

        /// <summary>
        /// In Unity, OnEnable runs before Start on the first activation and again each time the
        /// panel is shown, so the chip root is snapped to its settled state on every reopen.
        /// </summary>
        private void OnEnable()
        {
            RefreshDragChipRoot();
        }

        protected override void OnDestroy()
        {
            // Removes exactly the handlers added in Start, using the same name concatenation, so a
            // destroyed panel receives no further task, property or bag events.
            base.OnDestroy();
            // 任务
            string name = TaskMgr.GetInstance().v_model.GetModelName();
            TaskMgr.GetInstance().v_model.RemoveEventHandler(name + EM_TaskModel.ResMainTaskChangeMessage.ToString(), OnMainTaskChange);
			TaskMgr.GetInstance().v_model.RemoveEventHandler(name + EM_TaskModel.ResTaskFinsh.ToString(), OnCompleteTask);
            // 个人属性
            name = BattleMgr.GetInstance().V_UserModel.GetModelName();
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(name + EM_Property.EXP.ToString(), OnExpChange);
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(name + EM_Property.JOB.ToString(), OnJobChange);
            // 背包变化
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnRecvBagInfo);
        }

        /// <summary> 刷新转职名字 </summary>
        private void RefreshJobName()
        {
            // With m_PromotionJob = 1 and a real job of 305, the next job is 301 and the current
            // one is 300.
            int curJobIndex = this.F_GetRoleJobByIndex(m_PromotionJob) - 1;
            int nextJobIndex = this.F_GetRoleJobByIndex(m_PromotionJob);
            m_curJobName.text = UtilJob.GetJobNameByJobIdx(curJobIndex);
            m_nextJobName.text = UtilJob.GetJobNameByJobIdx(nextJobIndex);
        }

        /// <summary> 刷新界面的属性显示（当前属性，下一阶段属性） </summary>
        private void RefreshAttributes()
        {
            int attack, def, hp;
            // Current values are the totals from grids already lit; the next-stage query reuses
            // the same three variables.
            PromotionMgr.GetInstance().V_model.F_GetActiveChipAttributes(out attack, out def, out hp);
            m_curAttackLab.text = attack.ToString();
            m_curdefLab.text = def.ToString();
            m_curHpLab.text = hp.ToString();

            // 下一阶段属性
            PromotionMgr.GetInstance().V_model.F_GetNextStageChipAttributes(out attack, out def, out hp);
            // All three next-stage values at zero means no further stage, so the final-stats block
            // copies the current labels instead of showing "+0" bonuses.
            if (attack == 0 && def == 0 && hp == 0)
            {
                // 当前是最后一个阶段，且已经显示最终属性，不再提示下一属性
                m_FinalAttriRoot.SetActive(true);
                m_HideFinalAttriRoot.SetActive(false);

                m_FinalAttackLab.text = m_curAttackLab.text;
                m_FinaldefLab.text = m_curdefLab.text;
                m_FinalHpLab.text = m_curHpLab.text;
            }
            else
            {
                m_HideFinalAttriRoot.SetActive(true);
                m_FinalAttriRoot.SetActive(false);
                // 显示下一阶段属性
                m_NextAttackLab.text = "+" + attack.ToString();
                m_NextdefLab.text = "+" + def.ToString();
                m_NextHpLab.text = "+" + hp.ToString();
            }
        }
        #region 界面响应
        /// <summary> 完成转职任务或点击前往5进度则会增加任务 </summary>
        private void OnCompleteTask(params object[] pArgs)
        {
            // The first argument must be an int task id; the cast throws if any other type is
            // passed.
            int taskId = (int)pArgs[0];
            bool isJobTask = PromotionMgr.GetInstance().V_model.F_IsPromotionJobTask(taskId);
            if (!isJobTask)
            {
                return;
            }
            // The first task of the next job reveals the chip root by playing its rotation and
            // alpha tweens forward, the animated counterpart of the snap in RefreshDragChipRoot.
            if (PromotionMgr.GetInstance().V_model.F_IsNextJobFirstTask(taskId))
            {
                // 显示转身是龙魂背景
                m_DragChipsRoot.SetActive(true);
                TweenRotation tweenRotation = m_DragChipsRoot.GetComponent<TweenRotation>();
                if (tweenRotation != null)
                {
                    tweenRotation.PlayForward();
                }
                TweenAlpha tweenAlpha = m_DragChipsRoot.GetComponent<TweenAlpha>();
                if (tweenAlpha != null)
                {
                    tweenAlpha.PlayForward();
                }
            }

            // 第五转职中，最后一个任务需要显示进度点亮动效
            CTaskMain taskConfig = DBMgr.GetInstance().V_TaskConfigDB.F_GetMainTaskInfoById(taskId);
            if (taskConfig != null)
            {
                bool curStageClear = PromotionMgr.GetInstance().V_model.F_IsLastChapterTask(taskConfig);
                if (curStageClear)
                {
                    // Uses the chapter's own stage number, not the model's current stage, so the
                    // effect lands on the stage item the finished task belongs to.
                    FifthTransStageItem curStageItem = GetCurStageItem(taskConfig.q_chapter_changejob);
                    if (curStageItem != null)
                    {
                        curStageItem.F_ShowDynamicEffect(m_OpenStageFirstChipEff);
                    }
                }
                // 带动效的阶段完成
                bool curStageOver = PromotionMgr.GetInstance().V_model.F_IsLastChapterTask(taskConfig);
                if (curStageOver)
                {
                    // The stage-transition effect plays for 2 seconds, and the background refresh
                    // is delayed by 1000 ms so it changes while the effect is still on screen.
                    EffectMgr.GetInstance().F_PlayUIEffect(m_EnterNewStageDragEffParent, m_EnterNewStageDragEff, 2f, null);
                    TimerHeap.AddTimer(1000, 0, () =>
                    {
                        // Unity's overloaded null check is true for a destroyed object, so the
                        // callback does nothing if the panel closed before the timer fired.
                        if (this == null || this.gameObject == null)
                        {
                            return;
                        }
                        RefreshDragonBlackBg();
                    });
                }
            }
        }

        /// <summary> 主线任务同步事件 </summary>
        private void OnMainTaskChange(params object[] param)
        {
            // Passes 2 so RefreshAll leaves the dragon background alone; when a chapter ends,
            // OnCompleteTask swaps it after its timer.
            RefreshAll(2);
        }

        /// <summary> 物品变化事件 </summary>
        private void OnRecvBagInfo(params object[] param)
        {
            RefreshDownButtom();
        }

        /// <summary> 经验变化 </summary>
        private void OnExpChange(params object[] param)
        {
            RefreshDownButtom();
        }

        /// <summary> 职业变化 </summary>
        private void OnJobChange(params object[] param)
        {
            RefreshRightBottom();
        }
        #endregion

        /// <summary> 获取5进度的任务目标 goalType$_target </summary>
		private string GetOneTarget(int iStage, string sBaseTargetStr, int taskId)
		{
			// Without a task record or a task config, the target text is returned as is, with no
			// colour tags.
			if (m_CurTaskModel == null)
			{
				return sBaseTargetStr;
			}
			// 当前阶段任务
			CTaskMain lastChapeterTask = DBMgr.GetInstance().V_TaskConfigDB.F_GetMainTaskInfoById(taskId);
			if (lastChapeterTask == null)
			{
				return sBaseTargetStr;
			}
			// 完成了阶段任务，而没有点亮最后一个龙魂
            string sColor = "[f42200]";
			int dragonChipCnt = PromotionMgr.GetInstance().V_model.V_OneStageDragonChipCnt;
			// The stage's last task shows grid progress instead of task state, e.g. 4 of 6 lit
			// gives the default colour and " (4/6)", and 6 of 6 turns green.
			if (PromotionMgr.GetInstance().V_model.F_IsCurStageLastTask(lastChapeterTask.q_task_type))
			{
				int lightUpChipCnt = PromotionMgr.GetInstance().V_model.F_GetStageLightChipCnt(iStage);
				if (lightUpChipCnt >= dragonChipCnt)
				{
					// 做完阶段的最后一个任务了
					sColor = TaskText.v_ShallowGreenHead;
				}
				return sColor + sBaseTargetStr + " (" + lightUpChipCnt + "/" + dragonChipCnt + ")" + TaskText.v_ColorTextEnd;
			}
            // 当前任务项和已完成阶段任务项
			if (m_CurTaskModel.V_TaskConfig.q_taskid == taskId && m_CurTaskModel.V_FinshAction)
			{
				// 显示条件已达成 绿字
                sColor = TaskText.v_ShallowGreenHead;
			}
			else
			{
				// 判断是否完成了前置阶段的所有任务，是则绿字，否则保持默认颜色
				bool isBeforeCurTask = PromotionMgr.GetInstance().V_model.F_IsBeforeCurTask(lastChapeterTask);
				if (isBeforeCurTask)
				{
                    sColor = TaskText.v_ShallowGreenHead;
				}
			}
            return sColor + sBaseTargetStr + TaskText.v_ColorTextEnd;
        }

        /// <summary> 获取目标 </summary>
        private string GetCurStageTargets()
        {
            // 进阶等级要求：达到进阶等级则显示绿字，否则显示默认颜色
            int curStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
            string sTargets = string.Empty;
            // Has no fixed bound and reads localization keys by index (task1, task2, …, for the
            // current stage) until a key is missing or empty, so the number of targets is set by
            // the localization data.
            for (int index = 1; ; index++)
            {
                string stageNameKey = string.Format("design_changejob5_task{0}_{1}", index, curStage);
                if (!Localization.Exists(stageNameKey))
                {
                    break;
                }
                string sTargetStr = Localization.Get(stageNameKey);
                if(string.IsNullOrEmpty(sTargetStr))
                {
                    break;
                }
                // 是否包含任务id，包含则判断任务是否完成
                string[] subStr = sTargetStr.Split('_');
                if (subStr.Length == 2)
                {
                    // 可能包含任务id，需要判断
                    int taskId;
                    if (int.TryParse(subStr[1], out taskId))
                    {
                        // 这是个任务显示目标
                        sTargets += (index == 1 ? string.Empty : "\n") + GetOneTarget(curStage, subStr[0], taskId);
                    }
                }
                else if (subStr.Length == 1)
                {
                    // 这是进阶等级要求
                    string sColor = "[f42200]";
                    int jobLevel = 500;
                    // The level requirement is met, and shown in green, when the player's LEVEL
                    // property is at or above 500.
                    if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL) >= jobLevel)
                    {
                        sColor = TaskText.v_ShallowGreenHead;
                    }
                    sTargets += (index == 1 ? string.Empty : "\n") + sColor + subStr[0];
                }
            }
            return sTargets;
        }

        /// <summary>
        /// 刷新当前转职进度的任务信息
        /// </summary>
        private void RefreshCurTask()
        {
            // 寻找当前任务完成记录
            m_CurTaskModel = TaskMgr.GetInstance().v_model.F_GetFirstTransModelByIndex(m_PromotionJob);
            // When no record is found, the label keeps its previous text.
            if (m_CurTaskModel != null)
            {
                // 当前进度所有任务
                m_CurStageAllTasks.text = GetCurStageTargets();
            }
        }

        /// <summary> 统一龙魂播放特效 </summary>
        private void OnRefreshDragonClips(params object[] param)
        {
            // Passes 3, which refreshes everything including the dragon background.
            RefreshAll(3);
        }

		/// <summary> 点击开始试炼 </summary>
        private void OnClickBeginStage()
		{
			if (m_CurTaskModel != null && m_CurTaskModel.V_TaskConfig != null)
			{
				// Delivers the stage task only when every grid of the current stage is lit;
				// otherwise a system tip, looked up by a fixed message id, is shown if that config
				// exists.
				if (PromotionMgr.GetInstance().V_model.F_IsCurStageLightUpAllChips())
				{
					// 开始可以进行龙魂转移时
					TaskMgr.GetInstance().v_net.F_DeliverTask(m_CurTaskModel, false);
				}
				else
				{
					CSystemmessage sysMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(229003);
					if (sysMsg != null)
					{
						string sTips = sysMsg.q_system_message;
						object[] param = new object[] { sTips };
						Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, param);
					}
				}
			}
		}

		/// <summary> 点击去完成任务 </summary>
		private void OnClickDoTask()
		{
			if (m_CurTaskModel != null)
			{
				// The panel closes only when the task run reports success, so the player stays
				// here if the task cannot start.
				bool taskRun = TaskMgr.GetInstance().v_net.F_RunTask(m_CurTaskModel.V_TaskPayType, m_CurTaskModel.V_ModelId);
				if (taskRun)
				{
					// 关闭转职界面
					Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinPromotionJob);
				}
			}
		}

		/// <summary> 点亮魂器 </summary>
		private void OnClickLightUp()
		{
			// Does nothing when no grid is pending, i.e. when SelectNextChip found the stage fully
			// lit.
			if (m_selectedChip != -1)
			{
				// 确认选择的chip是否满足消耗条件
				Dictionary<int, CSoulAwakening> fifthData = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransDataDic();
				CSoulAwakening awakeningData = null;
				if (fifthData.TryGetValue(m_selectedChip, out awakeningData))
				{
					// The cost string has the form "itemId_count"; Convert.ToInt32 throws if
					// either part is not a number or the count part is missing.
					string[] sOneStringArray = awakeningData.q_lightening_cost.Split('_');
					int itemId = Convert.ToInt32(sOneStringArray[0]);
					int haveCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
					int needCount = Convert.ToInt32(sOneStringArray[1]);
					// When the bag holds fewer items than needed, the item's acquisition-route tip
					// opens and no request is sent.
					if (haveCount < needCount)
					{
						// 物品数量不足，弹获取途径
						CItem tItem = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId, 0);
						if (tItem != null)
						{
							CPackItem packItem = new CPackItem(tItem);
							if (packItem != null)
							{
								UtilTip.F_ShowTip(packItem, EM_ItemTipType.WaysForAchieving);
							}
						}
						return;
					}
					// 点亮单个格子
					PromotionMgr.GetInstance().V_net.F_ReqOpenSoulGridMessage(m_selectedChip);
				}
			}
		}
        #region 右侧刷新操作
        /// <summary> 刷新周围格子显示内容 </summary>
        private void RefreshDragonChip()
		{
			int iCurStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
			// 获取数据
			List<CSoulAwakening> clipList = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransStageGridsCfg(iCurStage);
			
			// Slots are filled in config order up to the shorter of the two lists, and null slots
			// are skipped in both loops.
			for(int i = 0; i<m_DragonChipList.Count && i<clipList.Count; i++)
			{
				if (m_DragonChipList[i] == null)
                {
                    // 这是个异常情况
                    continue;
                }
                m_DragonChipList[i].F_InitGrid(clipList[i], false);
			}

			// Slots beyond the stage's config count are cleared with a null entry, so grids from a
			// larger earlier stage don't stay visible.
			for(int i = clipList.Count; i<m_DragonChipList.Count; i++)
			{
				if (m_DragonChipList[i] == null)
				{
					continue;
				}
				m_DragonChipList[i].F_InitGrid(null, false);
			}
		}

        #region 界面根节点转换

        /// <summary> 选中下一个可点亮的魂器 </summary>
		private void SelectNextChip()
		{
			// 寻找当前需要点亮的格子，将当前格子选中
			int iCurrentSelected = -1;
			// When the whole stage is lit, iCurrentSelected stays -1 and every slot ends up
			// unselected.
			bool clear = PromotionMgr.GetInstance().V_model.F_IsCurStageLightUpAllChips();
			if (clear)
			{
				m_selectedChip = -1;
			}
			else
			{
				// 寻找要点亮的下一个格子（不一定是最高激活格子的下一个）
				m_selectedChip = PromotionMgr.GetInstance().V_model.F_GetNextSoulGrid(false);
				int frontChipCnt = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetSoulGridCount();
				iCurrentSelected = (m_selectedChip - frontChipCnt - 1) % PromotionMgr.GetInstance().V_model.V_OneStageDragonChipCnt;
			}

			// 设置格子显示属性【连接符的控制在每一个上的立即选中效果上进行处理】
			for (int i = 0; i < m_DragonChipList.Count;i++ )
			{
				// 只有选中的格子是高亮的
				if (i == iCurrentSelected)
				{
					m_DragonChipList[i].F_SetSelected(true);
				}
				else
				{
					m_DragonChipList[i].F_SetSelected(false);
				}
			}
		}

		/// <summary> 获取龙魂格子根据id </summary>
		private SoulGridItem GetDragonChipById(int gridId, out int oIndex)
		{
			// 当前阶段才需要转进动画，其他往开放的阶段都没有转进的情况
			int iCurStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
			// Only the current stage's grid ids are searched, so an id from another stage yields
			// null and an index of -1.
			List<int> gridIds = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransStageChipsId(iCurStage);
			int iTmpIndex = gridIds.FindIndex((int a) => { return a == gridId; });
			oIndex = -1;
			// A position beyond the number of configured slots also yields null, which keeps the
			// list index in range.
			if (iTmpIndex >= 0 && iTmpIndex < m_DragonChipList.Count)
			{
				oIndex = iTmpIndex;
				return m_DragonChipList[iTmpIndex];
			}
			return null;
		}

		/// <summary> 拿到阶段对应的 item对象 </summary>
		private FifthTransStageItem GetCurStageItem(int iStage = -1)
		{
			// Stage numbers start at 1, and -1 means the model's current stage; stage 0, or a
			// stage past the number of stage items, returns null.
			int iCurStage = iStage == -1 ? PromotionMgr.GetInstance().V_model.V_FifthTransStage : iStage;
			iCurStage = iCurStage - 1; // 从第一阶段开始的，索引应该-1
			if (iCurStage >= 0 && iCurStage < m_StageObjs.Count)
			{
				return m_StageObjs[iCurStage];
			}
			return null;
		}

		/// <summary>
		/// 点亮魂器动画播放
		/// </summary>
		private void LightUpSoulGrid(params object[] p)
		{
			// An event with no grid id skips the effect but still moves the selection forward.
			if (p != null && p.Length > 0)
			{
				int tmpIndex;
				// The grid id must be an int at p[0]; the cast throws otherwise.
				SoulGridItem dragChip = GetDragonChipById((int)p[0], out tmpIndex);
				if (dragChip != null)
                {
                    //播放格子动画
					dragChip.F_ShowLightUpEffect(m_SummonDragonEff);
                }
			}
			SelectNextChip();
		}
        #endregion
        #endregion

        #region UI刷新方法
        /// <summary> 刷新左上 </summary>
		private void RefreshLeftTop()
		{
			//左上部分
			bool hasChip = PromotionMgr.GetInstance().V_model.F_HasChipLightUp();
			// The tips block and the attribute block are mutually exclusive, switched on whether
			// any grid is lit.
			m_TipsRoot.SetActive(!hasChip);
			m_AttributeRoot.SetActive(hasChip);
			// 有点亮魂器时显示属性
			if (hasChip)
			{
                RefreshAttributes();
			}
        }

        /// <summary> 刷新左下 </summary>
        private void RefreshLeftButtom()
        {
            // Both roots start hidden, so with no task record the lower-left area stays empty.
            m_NoShowTaskRoot.SetActive(false);
            m_ShowTaskRoot.SetActive(false);
            if (m_CurTaskModel != null)
            {
                // While the chapter's last task is not reached, the task list and a stage title
                // for stages 1–3 show; any other stage clears the title.
                bool isFinalTask = PromotionMgr.GetInstance().V_model.F_IsLastChapterTask(m_CurTaskModel.V_TaskConfig);
                if (!isFinalTask)
                {
                    // 没有完成龙魂时的任务显示
                    m_ShowTaskRoot.SetActive(true);
                    m_NoShowTaskRoot.SetActive(false);
                    int iCurStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
                    if (iCurStage == 1)
                    {
                        m_StageLabel.text = Localization.Get("design_changejob5_desc23");
                    }
                    else if (iCurStage == 2)
                    {
                        m_StageLabel.text = Localization.Get("design_changejob5_desc24");
                    }
                    else if (iCurStage == 3)
                    {
                        m_StageLabel.text = Localization.Get("design_changejob5_desc25");
                    }
                    else
                    {
                        m_StageLabel.text = string.Empty;
                    }
                }
                else
                {
                    // 显示完成任务了的提示信息
                    m_ShowTaskRoot.SetActive(false);
                    m_NoShowTaskRoot.SetActive(true);
                    int iCurStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
                    // Checked in order, so stage 0 or below, 1, 2 and 3 or above each get their
                    // own completion text.
                    if (iCurStage < 1)
                    {
                        m_NoTaskLabel.text = Localization.Get("design_changejob5_desc2");
                    }
                    else if (iCurStage < 2)
                    {
                        m_NoTaskLabel.text = Localization.Get("design_changejob5_desc6");
                    }
                    else if (iCurStage < 3)
                    {
                        m_NoTaskLabel.text = Localization.Get("design_changejob5_desc7");
                    }
                    else
                    {
                        m_NoTaskLabel.text = Localization.Get("design_changejob5_desc32");
                    }
                }
            }
        }

        /// <summary> 刷新下侧按钮 </summary>
        private void RefreshDownButtom()
        {
            // All buttons and the button effect are hidden first, and at most one button set is
            // turned back on below.
            m_LightUpBtn.gameObject.SetActive(false);
            m_BeginStageBtn.gameObject.SetActive(false);
            m_DoTaskBtn.gameObject.SetActive(false);
            m_btnEff.SetActive(false);
            if (m_CurTaskModel != null && m_CurTaskModel.V_TaskConfig != null)
            {
                // 不要代码判定到最后阶段，而是使用任务表的模板判定返回值
                bool isCurStageFinalTask = PromotionMgr.GetInstance().V_model.F_IsCurStageLastTask(m_CurTaskModel.V_TaskConfig.q_task_type);
                // Before the stage's last task only the go-to-task button shows.
                if (!isCurStageFinalTask)
                {
                    m_DoTaskBtn.gameObject.SetActive(true);
                }
                else
                {
                    m_btnEff.SetActive(true);
                    m_BeginStageBtn.gameObject.SetActive(true);
                    // 完成这个任务代表阶段结束，开启试炼显示
                    bool isFinalTask = PromotionMgr.GetInstance().V_model.F_IsLastChapterTask(m_CurTaskModel.V_TaskConfig);
                    int iCurStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
                    // Stage 0 shows the open-the-dragon-soul label on the begin button.
                    if (iCurStage == 0)
                    {
                        // 没有完成龙魂开启
                        m_BeginStageLbl.text = Localization.Get("design_changejob5_desc3");
                    }
                    else if (isFinalTask)
                    {
                        // 完成了阶段任务，还有一个没有点亮
                        if (iCurStage == 1)
                        {
                            m_BeginStageLbl.text = Localization.Get("design_changejob5_desc26");
                        }
                        else if (iCurStage == 2)
                        {
                            m_BeginStageLbl.text = Localization.Get("design_changejob5_desc27");
                        }
                        else if (iCurStage == 3)
                        {
                            m_BeginStageLbl.text = Localization.Get("design_changejob5_desc28");
                        }
                    }
                    else
                    {
                        // A finished action on the stage's last task lets the begin button start
                        // the stage; an unfinished one swaps it for the light-up button.
                        if (m_CurTaskModel.V_FinshAction)
                        {
                            // 所有阶段物品查看ok了，可以开启龙魂
                            m_BeginStageLbl.text = Localization.Get("design_changejob5_desc1");
                        }
                        else
                        {
                            // 可以开启龙魂
                            m_btnEff.SetActive(false);
                            m_LightUpBtn.gameObject.SetActive(true);
                            m_BeginStageBtn.gameObject.SetActive(false);

                            // 这个阶段是否可以点亮龙魂
                            if (PromotionMgr.GetInstance().V_model.F_CheckLightUpNextSoulGrid(false))
                            {
                                m_LightUpBtnEff.SetActive(true);
                            }
                            else
                            {
                                m_LightUpBtnEff.SetActive(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary> 刷新右上 </summary>
        private void RefreshRightTop()
        {
            RefreshDragonChip();
        }

        /// <summary> 刷新右下 </summary>
        private void RefreshRightBottom()
        {
            // Each stage item redraws itself; the panel passes it no data.
            for (int i = 0; i < m_StageObjs.Count; i++)
            {
                m_StageObjs[i].InitOrRefresh();
            }
        }

        /// <summary> 刷新龙链隐藏root节点 </summary>
        private void RefreshDragChipRoot()
        {
            int iCurStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
            // Before stage 1 the chip root is hidden; from stage 1 on, the tweens are set straight
            // to their end values so it appears settled with no animation.
            if (iCurStage < 1)
            {
                m_DragChipsRoot.SetActive(false);
            }
            else
            {
                m_DragChipsRoot.SetActive(true);
                TweenRotation tween = m_DragChipsRoot.GetComponent<TweenRotation>();
                if (tween != null)
                {
                    tween.value = Quaternion.Euler(tween.to);
                }
                TweenAlpha alphaTween = m_DragChipsRoot.GetComponent<TweenAlpha>();
                if (alphaTween != null)
                {
                    alphaTween.value = alphaTween.to;
                }
            }
        }

        /// <summary> 刷新龙魂背景图片 </summary>
        private void RefreshDragonBlackBg()
        {
            int iCurStage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
            // Stage 0 or 1 shows the dark background, stage 2 shows neither background, and stage
            // 3 or later shows the effect background.
            if (iCurStage <= 1)
            {
                m_DragonBlackBg.SetActive(true);
                m_DragonEffBg.SetActive(false);
            }
            else if (iCurStage == 2)
            {
                m_DragonBlackBg.SetActive(false);
                m_DragonEffBg.SetActive(false);
            }
            else
            {
                m_DragonBlackBg.SetActive(false);
                m_DragonEffBg.SetActive(true);
            }
        }

        /// <summary> 刷新整个面板 </summary>
		private void RefreshAll(int from)
		{
			// 当前任务刷新
            RefreshCurTask();
            // 左上
            RefreshLeftTop();
			// 按钮
            RefreshLeftButtom();
			RefreshDownButtom();
			//右上
			RefreshRightTop();
			// 右下
			RefreshRightBottom();
            // 龙魂背景刷新
            if (from != 2)
            {
                RefreshDragonBlackBg();
            }

            // 默认选中下一个可激活的龙魂
            SelectNextChip();
        }

        /// <summary>
        /// 根据索引获取任务职业
        /// </summary>
        /// <param name="index">职业增量</param>
        /// <returns></returns>
        private int F_GetRoleJobByIndex(int index)
        {
            int roleJob = (int)BattleMgr.GetInstance().V_UserModel.F_GetRealJob();
            // Integer division keeps the hundreds of the real job, e.g. 305 / 100 * 100 = 300, and
            // adds the offset.
            return (roleJob / 100 * 100) + index;
        }
        #endregion
        #region 晶格魂器界面内功能

        /// <summary> 选中龙魂 </summary>
		/// <param name="dragonChip">当前选中魂器</param>
		public void F_ClickDragonChip(SoulGridItem dragonChip)
		{
            // Before stage 1 clicking a grid only shows a tip, and no details window opens.
            if (PromotionMgr.GetInstance().V_model.V_FifthTransStage < 1)
			{
				string tipMsg = Localization.Get("design_changejob5_desc30");
				Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new object[] { tipMsg });
				return;
			}

			if (dragonChip != null && dragonChip.V_souldata != null)
			{
				// The tips window is filled in its open callback, since it may not exist yet when
				// this call returns.
				Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinSoulGridTips, true, delegate(Core.Panel.BaseWindow view)
				{
					WinSoulGridTips tips = view as WinSoulGridTips;
					if (tips != null)
					{
						tips.F_InitSoulTips(dragonChip.V_souldata, false);
					}
				});

                // 如果需要，跳到下一个可选择的龙魂，以显示下一个需要点亮的魂器位置
                int targetIndex = PromotionMgr.GetInstance().V_model.F_GetNextSoulGrid();
                if (targetIndex != dragonChip.V_souldata.q_lattice_id)
                {
                    SelectNextChip();
                }
			}
		}
		#endregion
	}
}
