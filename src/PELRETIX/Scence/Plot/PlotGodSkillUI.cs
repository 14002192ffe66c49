/*
 * Drives one skill button in plot scenes. It loads a skill's icon, shows the skill's cooldown on a
 * fill mask and a seconds label each frame, and turns a click or a held press into a skill use.
 * F_Refresh looks the skill up and reads its cooldown once. Update then shows or hides the
 * cooldown widgets and repeats the click while the button is held. A click either queues the skill
 * on the plot player's view for auto use, or picks a target and asks PlotSkillMgr to cast it now.
 */
using UnityEngine;
using MU.CoolDown;
using MU.Define;
using MU.Base.CoolDown;
using MU.Skill;
using MU.Scence.Plot;
using MU.Tool;
using MU.Property;
using MU.Manager;

namespace MU.Scence.Plot
{
	public class PlotGodSkillUI : BaseMonoBehaviour 
	{
				
		private int m_SkillID;//技能ID
		
		[SerializeField]
		private UISprite m_Icon;//技能图标
		[SerializeField]
		private UILabel m_CoolDownTimeLab;//剩余时间
		[SerializeField]
		private UISprite m_CoolDownMark;//技能冷却遮罩
		private CSkillItem m_SkillItem;//技能信息


		#region UI Component
		[SerializeField]
		private UIButton m_SkillBtn;//技能按钮
		[SerializeField]
		private Animator m_ani;//技能按钮动画
		#endregion
		
		private EM_SkillBtnType m_myType;

		/// <summary>
		/// Lowest fill fraction shown so far. ShowCDNum redraws only when the fraction drops below
		/// it, and HideCDNum puts it back to 1 for the next cooldown.
		/// </summary>
		private float m_OldCDPercent = 1.0f;
		
		private float m_MaxCD;		//总冷却时间
		private float m_CurLeftCD;	//当前剩余冷却时间
		private float m_CurCDPercent;	//冷却百分比
		
		/// <summary>
		/// Set by OnPress. While it is true, Update adds frame time to PressTime and calls
		/// ClickSkillItem each time the total passes MaxClickTime (0.2 s), so holding the button
		/// repeats the skill about five times a second.
		/// </summary>
		private bool m_IsPress;
		private float PressTime = 0;
		private float MaxClickTime = 0.2f;
		
		/// <summary>
		/// Used when the id has no skill item. Dropping the item makes later cooldown checks keep
		/// their old values and makes clicks skip the skill use.
		/// </summary>
		private void ClearView()
		{
			m_Icon.atlas = null;
			
			m_SkillItem = null;
		}
		
		public void F_Refresh(EM_SkillBtnType pType, int pModelId)
		{
			m_SkillID = pModelId; 
			
			m_SkillItem = SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(m_SkillID);
			
			if (m_SkillItem == null)
			{
				ClearView();
				return;
			}

			m_SkillBtn.tweenTarget = null;
			AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, m_SkillItem.F_GetIconPath(),false);
			
			// Reads the current cooldown so the next Update can decide whether to show the mask.
			F_CheckNeedCoolDown();
		}

		/// <summary>
		/// 每帧刷新
		/// </summary>
		void Update()
		{
			//CD 1秒以上才显示CD控件
			if (m_MaxCD > 1.0f)
			{
				// The widgets show only for cooldowns longer than 1 s with more than 0.1 s left.
				// HideCDNum zeroes m_CurLeftCD, so once hidden they stay hidden until F_Refresh or
				// a click reads the cooldown again.
				if (m_CurLeftCD > 0.1f)
				{	
					ShowCDNum();
				}
				else
				{
					HideCDNum();
				}
			}
			else
			{
				HideCDNum();
			}
			
			if(m_IsPress)
			{
				PressTime += Time.deltaTime;
				if(PressTime > MaxClickTime)
				{
					PressTime = 0;
					ClickSkillItem ();
				}
			}

		}

		/// <summary>
		/// 检查技能是否有CD
		/// </summary>
		public void F_CheckNeedCoolDown()
		{
			if (m_SkillItem != null)
			{
				// With no CD info the skill counts as ready: zero times and a full fraction.
				CBaseCDInfo cdinfo = CoolDownMgr.GetInstance().F_GetSkillCDInfo(m_SkillItem.V_SkillModelCfg);
				if (cdinfo != null)
				{
					m_MaxCD = cdinfo.V_NeedCoolDownTime;
					m_CurLeftCD = cdinfo.F_GetLastCDTime();
					// Example: 10 s total with 7.3 s left gives 0.73.
					m_CurCDPercent = m_CurLeftCD / m_MaxCD;
				}
				else
				{
					m_MaxCD = 0;
					m_CurLeftCD = 0;
					m_CurCDPercent = 1.0f;
				}
			}
		}
		
		/// <summary>
		/// 引导后清除自动点击的状态
		/// </summary>
		public void F_ClealAuto()
		{
			m_IsPress = false;
		}

		/// <summary>
		/// 显示CD UI
		/// </summary>
		private void ShowCDNum()
		{
			//自己人走CD转计时控件
			if (Mathf.Ceil(m_CurLeftCD) <= Mathf.Ceil(m_MaxCD))
			{

				// Re-reads the cooldown on every frame the widgets show. The label rounds up, so
				// 7.3 s left shows 8.
				F_CheckNeedCoolDown();
				if (m_OldCDPercent > 0 && m_CurCDPercent < m_OldCDPercent)
				{
					m_OldCDPercent = m_CurCDPercent;

					m_CoolDownMark.fillAmount = m_CurCDPercent;
					m_CoolDownMark.enabled = true;

					m_CoolDownTimeLab.enabled = true;
					m_CoolDownTimeLab.text = Mathf.CeilToInt(m_CurLeftCD).ToString();
					
				}
			}
		}

		/// <summary>
		/// 隐藏CD计时
		/// </summary>
		private void HideCDNum()
		{
			m_CurLeftCD = 0;
			m_CurCDPercent = 0;
			m_OldCDPercent = 1;
			
			m_CoolDownMark.enabled = false;
			m_CoolDownTimeLab.enabled = false;
		}
		
		private void ClickSkillItem()
		{
			// While PlotManager's V_GuidingGetGod is set, the click is ignored entirely, animation
			// included.
			if(PlotManager.GetInstance().V_GuidingGetGod)
			{
				return;
			}
			
			// A click removes the weak skill guide object and lets the AI run again.
			if(PlotObjMgr.GetInstance().V_WeakSkillGuide)
			{
				Destroy(PlotObjMgr.GetInstance().V_WeakSkillGuide);
				PlotObjMgr.GetInstance().V_StopAi = false;
			}
			
			if(m_ani != null)
			{
				m_ani.enabled = true;
                ActiveAnimation.Play(m_ani,"skillbuttoneffect_2",AnimationOrTween.Direction.Forward,AnimationOrTween.EnableCondition.EnableThenPlay,AnimationOrTween.DisableCondition.DoNotDisable);
			}
			
			F_CheckNeedCoolDown();
			if (m_SkillItem != null)
			{
				// If the view is already auto-using a skill or running toward a target, this skill
				// is only queued as the next one.
				if(PlotObjMgr.GetInstance().V_PlotView.V_AutoUseSkill)//选中目标后等待行走
				{
					PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = m_SkillItem.V_SkillModelCfg;
				}
				else if(PlotObjMgr.GetInstance().V_PlotView.V_RunToUseSkill)
				{
					PlotObjMgr.GetInstance().V_PlotView.V_AutoUseSkill = true;
					PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = m_SkillItem.V_SkillModelCfg;
				}
				
				else
				{
					Scence.Battle.EntityView.EntityFightView pTarget = null;
					
					if(PlotObjMgr.GetInstance().V_PlotView.V_Target != null && !PlotObjMgr.GetInstance().V_PlotView.V_Target.F_IsDead())
					{
						pTarget =  PlotObjMgr.GetInstance().V_PlotView.V_Target;
					}
					else
					{
						//找离玩家最近的目标
						float yDis = float.MaxValue;
					    // With no live current target, scan the ids in V_DeadMonsterId and keep
					    // those still alive in the monster view table. The nearest one closer than
					    // the integer value of global config entry 423 is taken.
					    for (int i=0;i<PlotObjMgr.GetInstance().V_DeadMonsterId.Count;i++)
						{	
							long id = PlotObjMgr.GetInstance().V_DeadMonsterId[i];
							if(Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView.V_DicMonsterView.ContainsKey(id))
							{
								Scence.Battle.EntityView.EntityFightView view = Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView.V_DicMonsterView[id];
								
								if(view!=null&&!view.F_IsDead())
								{
									float dis = view.V_EntityPos.F_WorldDistance(PlotObjMgr.GetInstance().V_PlotView.V_EntityPos);
									if(yDis>dis&&dis<DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(423).q_int_value)
									{
										yDis = dis;
										pTarget = view;
									}
								}
							}
						} 	
					}
					
					
					if(pTarget!=null)
					{
						PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = m_SkillItem.V_SkillModelCfg;
						PlotObjMgr.GetInstance().V_PlotView.V_AutoUseSkill = true;
						
						// The target is selected, the player is set moving, and the skill is
						// queued for auto use before the cast request.
						PlotObjMgr.GetInstance().V_PlotView.F_EntitySelected(pTarget, true);
						PlotObjMgr.GetInstance().V_PlotView.F_ChangeToMove("");
						
						PlotObjMgr.GetInstance().V_PlotView.V_Target = pTarget;
					
						PlotMainUI tPlotMainUI = (Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI) as PlotMainUI);
						// Casts the chosen target to PlotMonsterView and sets the main plot
						// window's monster head from its model.
						tPlotMainUI.F_InitMonsterHead(((PlotMonsterView)pTarget).F_GetPlotMonsterModel());
						
						PlotSkillMgr.GetInstance().F_UserUseSkill(m_SkillItem.V_SkillModelCfg, PlotObjMgr.GetInstance().V_PlotView,pTarget,true);
					}
					else//召唤技能攻击 直接用技能
					{
						PlotSkillMgr.GetInstance().F_UserUseSkill(m_SkillItem.V_SkillModelCfg, PlotObjMgr.GetInstance().V_PlotView,null,true);
					}
				}
			}
		}

		/// <summary>
		/// 点击技能图标 开始释放
		/// </summary>
		void OnClick()
		{
			ClickSkillItem();
		}

		/// <summary>
		/// Restarts the hold timer on both press and release. OnClick still fires the normal click
		/// on release.
		/// </summary>
		void OnPress(bool state)
		{
			m_IsPress = state;
			PressTime = 0;
		}

	}
}
