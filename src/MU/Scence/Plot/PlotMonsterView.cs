/*
 * Runs a plot-scene monster view with its own AI on top of the battle monster view. Once the model
 * loads, it adds a plot motor and the bone, attack, move and escape behaviours, and links each one
 * to the shared plot target view and to the others. In Update the bone behaviour takes over
 * whenever its conditions hold. Otherwise, about every 1.2 seconds, Update tries escape, then
 * attack, then move, and runs the first one whose conditions pass. A move requested while the
 * state machine blocks moving is stored and replayed later, and grid-reach events from the motor
 * go on to the move and escape behaviours.
 */
using Core.Asset;
using MU.Define;
using MU.Entity;
using MU.Entity.Motor;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using MU.UI;
using MU.UI.entityEff;
using MU.UI.HeadUI;
using UnityEngine;

namespace MU.Scence.Plot
{
	public class PlotMonsterView : MonsterView
	{
		/// <summary>
		/// Base seconds between AI decisions; Update adds a random offset of ±0.3 s, so each
		/// interval falls between 0.9 and 1.5 s.
		/// </summary>
		private const float STEP_TIME = 1.2f;

		protected PlotMonster m_PlotMonsterInfo;

		private PlotMonsterMotor m_plotMotor;

		private PlotAttack m_PlotAttack;

		private PlotMove m_PlotMove;

		private PlotEscape m_PlotEscape;

		private PlotBone m_plotBone;

		private Animator m_ani;

		private float m_LastUpdateCheckTime;

		/// <summary>
		/// Countdown to the next AI decision; it starts at STEP_TIME, so the first decision comes
		/// about 1.2 s after updates begin.
		/// </summary>
		private float m_LastTime = STEP_TIME;

		/// <summary>
		/// A stored move target, where Vector3.zero means nothing is pending; because of that, a
		/// stored move to the origin is treated as no move.
		/// </summary>
		private Vector3 m_LastMoveTarget = Vector3.zero;

		private int m_LastMoveStopDis;

		private Monster m_MonsterInfo
		{
			get { return m_Entity as Monster; }
		}

		public EntityFightView V_TargetView
		{
			get
			{
				return PlotObjMgr.GetInstance().V_PlotView;
			}
		}

		protected override void OnDestroy()
		{
			m_Motor.OnGridReach -= OnReachGrid;
			base.OnDestroy();
		}

		protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
		{
			// Unity's overloaded == treats a destroyed component as null, so a model that finishes
			// loading after this view is gone is destroyed rather than left in the scene.
			if (this == null)
			{
				UnityEngine.Object.Destroy(pObj);
				return;
			}
			if (m_plotMotor == null)
			{
				// The plot motor is added once and replaces m_Motor, so grid-reach events come
				// from it; its speed is the SPEED property divided by EntityPos.V_METER_PIXEL_LEN.
				m_plotMotor = base.gameObject.AddComponent<PlotMonsterMotor>();
				if (m_plotMotor != null)
				{
					m_plotMotor.V_UserView = this;
					m_Motor = m_plotMotor;
					m_Motor.OnGridReach += OnReachGrid;
					m_plotMotor.V_Speed = m_MonsterInfo.F_GetProperty(EM_Property.SPEED) / EntityPos.V_METER_PIXEL_LEN;
				}
			}
			base.InitMapEntityViewFinsh(pObj);
			F_ChangeState(EM_ActionState.StandIdle, string.Empty);
			if (m_plotBone == null)
			{
				m_plotBone = base.gameObject.AddComponent<PlotBone>();
				m_plotBone.F_Init(this, m_MonsterInfo);
			}
			// Attack must exist before move and escape, because both receive it in F_Init; escape
			// also receives move, so this creation order matters.
			if (m_PlotAttack == null)
			{
				m_PlotAttack = base.gameObject.AddComponent<PlotAttack>();
				m_PlotAttack.F_Init(this, V_TargetView);
			}
			if (m_PlotMove == null)
			{
				m_PlotMove = base.gameObject.AddComponent<PlotMove>();
				m_PlotMove.F_Init(this, V_TargetView, m_PlotAttack);
			}
			if (m_PlotEscape == null)
			{
				m_PlotEscape = base.gameObject.AddComponent<PlotEscape>();
				m_PlotEscape.F_Init(this, V_TargetView, m_PlotAttack, m_PlotMove, m_plotMotor, m_MonsterInfo);
			}
			PlotManager.GetInstance().F_PlotChangeLayer((GameObject)pObj, "Plot");
		}

		public float F_GetCurrentMachineTime()
		{
			if (m_StateMachine != null)
			{
				return m_StateMachine.F_GetCurAnimPlayNormalizedTime();
			}
			return 0f;
		}

		protected override void Update()
		{
			base.Update();
			// While the monster is dead or either AI stop flag is set, no decision runs, and a
			// living monster is forced back to standing.
			if (F_IsDead() || PlotObjMgr.GetInstance().V_StopAi || PlotObjMgr.GetInstance().V_StopAiLevel2)
			{
				if (!F_IsDead())
				{
					F_ChangeToStand(string.Empty);
				}
				return;
			}
			// The bone behaviour has priority and is checked every frame, so it bypasses the
			// decision timer.
			if ((bool)m_plotBone && m_plotBone.F_IsConditions())
			{
				m_plotBone.F_ExecuteAi();
				return;
			}
			m_LastTime -= Time.deltaTime;
			if (m_LastTime <= 0f)
			{
				m_LastTime = STEP_TIME + UnityEngine.Random.Range(-0.3f, 0.3f);
				if ((bool)m_PlotEscape && m_PlotEscape.F_IsConditions())
				{
					m_PlotEscape.F_ExecuteAi();
				}
				else if ((bool)m_PlotAttack && m_PlotAttack.F_IsConditions())
				{
					m_PlotAttack.F_ExecuteAi();
				}
				else if ((bool)m_PlotMove && m_PlotMove.F_IsConditions())
				{
					m_PlotMove.F_ExecuteAi();
				}
			}
			// Every 0.4 s a stored move is retried once moving is allowed, then cleared so it is
			// sent only once.
			if (Time.time - m_LastUpdateCheckTime > 0.4f)
			{
				if (!m_LastMoveTarget.Equals(Vector3.zero) && F_CanMove())
				{
					F_Move(m_LastMoveTarget, m_LastMoveStopDis);
					m_LastMoveTarget.Set(0f, 0f, 0f);
				}
				m_LastUpdateCheckTime = Time.time;
			}
		}

		public override void F_Move(Vector3 TargetPos, int pDistance = 0)
		{
			// Requests made while moving is blocked are stored for Update to replay; a dead
			// monster's requests are dropped.
			if (!m_StateMachine.V_StateBit.F_GetCanMove())
			{
				if (!F_IsDead())
				{
					m_LastMoveTarget = TargetPos;
					m_LastMoveStopDis = pDistance;
				}
			}
			else
			{
				base.F_Move(TargetPos, pDistance);
			}
		}

		protected override void OnReachGrid(Vector2 pV2)
		{
			base.OnReachGrid(pV2);
			if ((bool)m_PlotMove)
			{
				m_PlotMove.OnReachGrid(pV2);
			}
			if ((bool)m_PlotEscape)
			{
				m_PlotEscape.OnReachGrid(pV2);
			}
		}

		public override void F_Selected()
		{
			V_IsSelectSelf = true;
			// The selection effect is loaded only once; the callback checks this again because the
			// asset may arrive after the view is destroyed.
			if (m_SelectEffObj == null && m_SelectEffResPath != string.Empty)
			{
				AssetManager.GetInstance().F_GetAsset(m_SelectEffResPath, delegate(UnityEngine.Object SelectObj)
				{
					if (null == this)
					{
						UnityEngine.Object.Destroy(SelectObj);
					}
					else
					{
						m_SelectEffObj = SelectObj as GameObject;
						m_SelectEffObj.name = "SelectEff";
						m_SelectEffObj.transform.parent = base.transform;
						m_SelectEffObj.transform.localPosition = Vector3.zero;
						m_SelectEffObj.transform.localEulerAngles = Vector3.zero;
						m_SelectEffObj.transform.localScale = Vector3.one;
						PlotManager.GetInstance().F_PlotChangeLayer(m_SelectEffObj, "Plot");
					}
				}, true);
			}
			F_ShowHeadUI(pIsShow: true);
			if (m_HeadUI != null)
			{
				m_HeadUI.F_OnSelect(pIsSelfUnit: true);
			}
		}

		protected override void CreateHeadUI()
		{
			// The path is set even when a head UI already exists, before the early return.
			HeadUIPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "HeadUI/headui_monster");
			if (m_HeadUI != null)
			{
				return;
			}
			if (string.IsNullOrEmpty(HeadUIPath))
			{
				return;
			}
			AssetManager.GetInstance().F_GetAssetAndCheckPool(HeadUIPath, delegate(UnityEngine.Object obj)
			{
				if (m_Entity == null)
				{
					UnityEngine.Object.Destroy(obj);
				}
				else
				{
					Transform transform = F_GetAttachTransform(EM_EffectPointType.equ_heamal_strand);
					if (transform == null)
					{
						Debuger.LogError("没有找到头顶挂接点!");
						UnityEngine.Object.Destroy(obj);
					}
					else
					{
						GameObject gameObject = obj as GameObject;
						gameObject.transform.parent = BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot;
						gameObject.transform.localPosition = Vector3.zero;
						gameObject.transform.localScale = Vector3.one * 0.027f;
						if (this == null)
						{
							UnityEngine.Object.Destroy(obj);
						}
						else
						{
							if (gameObject.GetComponent<BillBoardEff>() == null)
							{
								gameObject.AddComponent<BillBoardEff>();
							}
							m_HeadUI = gameObject.GetComponent<HeadUIBase>();
							if (m_HeadUI != null)
							{
								m_HeadUI.OnInitAll(m_FightEntity, transform);
							}
						}
					}
				}
			}, true);
		}

		private bool CheckTargetLength(EntityView pEntity, float pRange)
		{
			if (pEntity == null)
			{
				return false;
			}
			// Distance is measured between grid coordinates, not world positions, and the test is
			// inclusive: with a range of 3 and a distance of exactly 3 the result is true.
			float distance = Vector2.Distance(pEntity.V_EntityPos.V_Grid, V_EntityPos.V_Grid);
			if (pRange >= distance)
			{
				return true;
			}
			return false;
		}

		public PlotMonster F_GetPlotMonsterModel()
		{
			// A direct cast, so it throws if the entity is not a PlotMonster, while
			// m_MonsterInfo's as-cast yields null instead.
			return (PlotMonster)m_Entity;
		}

		public override bool F_IsDead()
		{
			if (m_FightEntity != null)
			{
				// HP is truncated to int, so 0.5 HP becomes 0 and counts as dead. Npc, Eudemon,
				// Guard and PlotPlayer types never count as dead, and a view with no fight entity
				// always counts as dead.
				int hp = (int)m_FightEntity.F_GetProperty(EM_Property.HP);
				if (m_FightEntity.V_Type == EM_EntityType.Npc || m_FightEntity.V_Type == EM_EntityType.Eudemon || m_FightEntity.V_Type == EM_EntityType.Guard || m_FightEntity.V_Type == EM_EntityType.PlotPlayer || hp > 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
