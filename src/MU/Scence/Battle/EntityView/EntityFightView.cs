using System;
using System.Collections.Generic;
using Core.Asset;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Effect;
using MU.Entity.Motor;
using MU.Property;
using MU.Tool;
using MU.UI.entityEff;
using MU.UI.HeadUI;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The view of an entity that moves and fights: its state machine (idle, move, attack, hit,
	/// dead), its motor (path walking), its attach points, head bar and selection ring.
	/// </summary>
	public class EntityFightView : EntityView
	{
		protected MU.StateMachine.StateMachine m_StateMachine;
		protected BaseMotor m_Motor;
		protected Animator m_Animator;
		protected HeadUIBase m_HeadUI;
		protected string HeadUIPath = string.Empty;
		protected bool m_bShowHeadUI = true;
		protected GameObject m_SelectEffObj;
		protected string m_SelectEffResPath = string.Empty;
		protected Dictionary<string, Transform> m_AttachPoints = new Dictionary<string, Transform>();
		protected Renderer[] m_AvatarRenders = new Renderer[0];
		/// <summary>
		/// The buff effects shown on the entity, by buff model id.
		/// </summary>
		protected Dictionary<int, GameObject> m_BuffEffs = new Dictionary<int, GameObject>();

		/// <summary>
		/// True while this view is the user's selected target.
		/// </summary>
		public bool V_IsSelectSelf;

		protected EntityFight m_FightEntity
		{
			get { return m_Entity as EntityFight; }
		}

		public EntityFight F_GetEntityFightModel()
		{
			return m_FightEntity;
		}

		/// <summary>
		/// True when the view stands under the AR root rather than on the map.
		/// </summary>
		public bool V_IsARView
		{
			get
			{
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					if (t.name == "ArViewMgr")
					{
						return true;
					}
				}
				return false;
			}
		}

		#region life cycle
		public override void F_InitViewInfo(MU.Entity.Entity pEntity)
		{
			m_Entity = pEntity;
			if (m_FightEntity != null && m_StateMachine == null)
			{
				m_StateMachine = new MU.StateMachine.StateMachine(this, m_FightEntity);
			}
			base.F_InitViewInfo(pEntity);
		}

		public override void F_OnlyInitView(MU.Entity.Entity pEntity)
		{
			m_Entity = pEntity;
			if (m_FightEntity != null && m_StateMachine == null)
			{
				m_StateMachine = new MU.StateMachine.StateMachine(this, m_FightEntity);
			}
			if (m_Entity != null)
			{
				base.InitMapEntityView();
				InitAllUIEquip();
			}
		}

		/// <summary>
		/// A motor walks the view along its paths; its moves drive the move and idle states and
		/// each grid cell reached is written back to the entity.
		/// </summary>
		protected override void InitViewScript()
		{
			base.InitViewScript();
			if (m_Motor == null)
			{
				m_Motor = gameObject.GetComponent<BaseMotor>();
				if (m_Motor == null)
				{
					m_Motor = CreateMotor();
				}
				m_Motor.OnMoveStart += OnMoveStart;
				m_Motor.OnMoveEnd += OnMoveEnd;
				m_Motor.OnGridReach += OnReachGrid;
			}
			if (m_FightEntity != null)
			{
				m_Motor.V_Speed = m_FightEntity.V_Speed;
			}
		}

		/// <summary>
		/// The entity's buffs show on the view.
		/// </summary>
		protected override void InitListenEvent()
		{
			base.InitListenEvent();
			BindModel(EM_PlayerEvent.BuffInfoChange, OnBuffInfoChange);
			OnBuffInfoChange();
		}

		/// <summary>
		/// The entity's buffs changed: the last buff of each effect group shows its effect (q_swf at
		/// the q_buffswf_location attach point) while it lasts; the effect of a buff gone goes.
		/// </summary>
		private void OnBuffInfoChange(params object[] pArgs)
		{
			List<CBuffItem> show = new List<CBuffItem>();
			if (m_FightEntity != null)
			{
				m_FightEntity.F_GetEffBuffGroupList(show);
			}
			show.RemoveAll(b => b.V_BuffInfo == null || string.IsNullOrEmpty(b.V_BuffInfo.q_swf));
			foreach (int modelId in new List<int>(m_BuffEffs.Keys))
			{
				if (!show.Exists(b => b.V_ModelID == modelId))
				{
					if (m_BuffEffs[modelId] != null)
					{
						Destroy(m_BuffEffs[modelId]);
					}
					m_BuffEffs.Remove(modelId);
				}
			}
			for (int i = 0; i < show.Count; i++)
			{
				int modelId = show[i].V_ModelID;
				if (m_BuffEffs.ContainsKey(modelId))
				{
					continue;
				}
				m_BuffEffs[modelId] = null;
				CBuff cfg = show[i].V_BuffInfo;
				Transform point = F_GetAttachTransform((EM_EffectPointType)cfg.q_buffswf_location) ?? transform;
				string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BuffEffObj, cfg.q_swf);
				EffectMgr.GetInstance().F_ShowEffectToView(point, path, 0f, IsIgnoreHideBuffEff(), false, delegate (UnityEngine.Object pObj)
				{
					if (this != null && m_BuffEffs.ContainsKey(modelId) && m_BuffEffs[modelId] == null)
					{
						m_BuffEffs[modelId] = pObj as GameObject;
					}
					else
					{
						Destroy(pObj);
					}
				}, F_GetId(), F_IsUser(), false, cfg.q_buff_shape);
			}
		}

		protected virtual BaseMotor CreateMotor()
		{
			return gameObject.AddComponent<BaseMotor>();
		}

		protected override void InitMapEntityView()
		{
			base.InitMapEntityView();
			InitAllEquip();
		}

		/// <summary>
		/// The body model is in: attach points, renderers and animator are taken from it, the head
		/// bar is made and the entity starts standing.
		/// </summary>
		protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
		{
			base.InitMapEntityViewFinsh(pObj);
			if (m_Avatar == null)
			{
				return;
			}
			InitGameObjAttachPoint(m_Avatar.transform);
			F_InitAvatarRender();
			if (m_Animator == null)
			{
				m_Animator = m_Avatar.GetComponentInChildren<Animator>();
			}
			if (m_StateMachine != null)
			{
				m_StateMachine.F_InitFinshSetAnim(m_Animator);
			}
			CreateHeadUI();
			if (F_IsDead())
			{
				F_ChangeState(EM_ActionState.Dead, string.Empty);
			}
			else
			{
				F_ChangeToStand(string.Empty);
				OnBronToDo();
			}
		}

		/// <summary>
		/// Equipment models on the body; the body alone at this level.
		/// </summary>
		protected virtual void InitAllEquip()
		{
		}

		/// <summary>
		/// Equipment models of a UI preview.
		/// </summary>
		protected virtual void InitAllUIEquip()
		{
		}

		/// <summary>
		/// Puts the avatar on this view's layer, so a UI preview renders it with the UI camera.
		/// </summary>
		protected void InitUIAvatar()
		{
			if (m_Avatar == null)
			{
				return;
			}
			Transform[] all = m_Avatar.GetComponentsInChildren<Transform>(true);
			for (int i = 0; i < all.Length; i++)
			{
				all[i].gameObject.layer = gameObject.layer;
			}
		}

		protected virtual void OnBronToDo()
		{
		}

		protected virtual void OnDeadToDo()
		{
		}

		protected virtual void Update()
		{
			if (m_StateMachine != null)
			{
				m_StateMachine.F_Process();
			}
		}

		protected override void OnDestroy()
		{
			if (m_Motor != null)
			{
				m_Motor.OnMoveStart -= OnMoveStart;
				m_Motor.OnMoveEnd -= OnMoveEnd;
				m_Motor.OnGridReach -= OnReachGrid;
			}
			if (m_HeadUI != null)
			{
				Destroy(m_HeadUI.gameObject);
				m_HeadUI = null;
			}
			base.OnDestroy();
		}
		#endregion

		#region states
		public EM_ActionState F_GetCurState()
		{
			return m_StateMachine != null ? m_StateMachine.F_GetCurState() : EM_ActionState.None;
		}

		public bool F_ChangeState(EM_ActionState pState, string pActionName)
		{
			return m_StateMachine != null && m_StateMachine.F_ChangeState(pState, pActionName);
		}

		public bool F_ChangeToStand(string pActionName)
		{
			return F_ChangeState(EM_ActionState.StandIdle, pActionName);
		}

		public bool F_ChangeToMove(string pActionName)
		{
			return F_ChangeState(EM_ActionState.Move, pActionName);
		}

		/// <summary>
		/// Plays an attack clip; the skill (when given) is what the entity uses now.
		/// </summary>
		public bool F_ChangeToAttack(string pAttackId, CSkillModel pSkill = null)
		{
			if (m_FightEntity != null && pSkill != null)
			{
				m_FightEntity.V_NowUseSkill = pSkill;
			}
			return F_ChangeState(EM_ActionState.Attack, pAttackId);
		}

		public bool F_IsNotChangeAva()
		{
			return m_StateMachine == null || m_StateMachine.V_StateBit.V_NotChangeAva;
		}

		/// <summary>
		/// Dead when in the dead state, or when the entity's hp has been set (the fight messages set
		/// it) and is 0.
		/// </summary>
		public virtual bool F_IsDead()
		{
			if (F_GetCurState() == EM_ActionState.Dead)
			{
				return true;
			}
			EntityFight fight = m_FightEntity;
			return fight != null && fight.V_DicProperty.ContainsKey(EM_Property.HP) && fight.F_GetProperty(EM_Property.HP) <= 0;
		}

		/// <summary>
		/// The entity dies: the death clip plays and the subclass does its death work.
		/// </summary>
		public virtual void F_StartToDead()
		{
			if (m_Motor != null && m_Motor.F_IsMoving())
			{
				m_Motor.F_StopWithoutEnd();
			}
			F_ChangeState(EM_ActionState.Dead, string.Empty);
			OnDeadToDo();
		}

		/// <summary>
		/// The death clip has played out: a dead monster's view goes.
		/// </summary>
		public virtual void F_OnDeadAnimPlayEnd()
		{
			if (F_GetType() == EM_EntityType.Monster)
			{
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// Back to life where it stands.
		/// </summary>
		public virtual void F_ReviveSelf()
		{
			if (m_StateMachine != null && m_StateMachine.F_GetCurState() == EM_ActionState.Dead)
			{
				// The dead state only lets go once its clip ended; a revive always leaves it.
				m_StateMachine = new MU.StateMachine.StateMachine(this, m_FightEntity);
				m_StateMachine.F_InitFinshSetAnim(m_Animator);
			}
			F_ChangeToStand(string.Empty);
			OnBronToDo();
		}

		/// <summary>
		/// Hit and buff effects are hidden when the settings hide them; views shown in a window
		/// always show them.
		/// </summary>
		protected virtual bool IsIgnoreHideBuffEff()
		{
			return false;
		}
		#endregion

		#region move
		public bool F_CanMove()
		{
			if (F_IsDead())
			{
				return false;
			}
			return m_StateMachine == null || m_StateMachine.V_StateBit.F_GetCanMove();
		}

		public bool F_IsMoving()
		{
			return m_Motor != null && m_Motor.F_IsMoving();
		}

		/// <summary>
		/// Walks to pTargetPos (world), stopping pDistance grid cells short of it.
		/// </summary>
		public virtual void F_Move(Vector3 pTargetPos, int pDistance = 0)
		{
			if (m_Motor == null || !F_CanMove())
			{
				return;
			}
			if (m_FightEntity != null)
			{
				m_Motor.V_Speed = m_FightEntity.V_Speed;
			}
			m_Motor.F_StartMove(pTargetPos, pDistance);
		}

		public virtual void F_StopMove()
		{
			if (m_Motor != null)
			{
				m_Motor.F_Stop();
			}
		}

		protected virtual void OnMoveStart(List<Vector2> pPath)
		{
			if (F_GetCurState() != EM_ActionState.Move)
			{
				F_ChangeToMove(string.Empty);
			}
		}

		protected virtual void OnMoveEnd()
		{
			if (F_GetCurState() == EM_ActionState.Move)
			{
				F_ChangeToStand(string.Empty);
			}
		}

		/// <summary>
		/// The view entered another grid cell: the entity's position follows.
		/// </summary>
		protected virtual void OnReachGrid(Vector2 pV2)
		{
			if (m_Entity != null)
			{
				m_Entity.V_GridPosition = pV2;
			}
		}
		#endregion

		#region attach points and model
		/// <summary>
		/// Collects the effect attach points (EM_EffectPointType names) under the model.
		/// </summary>
		protected virtual void InitGameObjAttachPoint(Transform pGameObj)
		{
			m_AttachPoints.Clear();
			List<string> names = new List<string>(Enum.GetNames(typeof(EM_EffectPointType)));
			GetTransformChildPoint(pGameObj, ref names, true);
		}

		/// <summary>
		/// Finds the children of pRoot named in pNames and keeps them as attach points; pNames is
		/// left holding the names found. pReplace lets a later model's point replace an earlier one.
		/// </summary>
		protected void GetTransformChildPoint(Transform pRoot, ref List<string> pNames, bool pReplace)
		{
			List<string> found = new List<string>();
			if (pRoot != null)
			{
				Transform[] all = pRoot.GetComponentsInChildren<Transform>(true);
				for (int i = 0; i < all.Length; i++)
				{
					string name = all[i].name;
					if (pNames.Contains(name) && !found.Contains(name))
					{
						found.Add(name);
						if (pReplace || !m_AttachPoints.ContainsKey(name))
						{
							m_AttachPoints[name] = all[i];
						}
					}
				}
			}
			pNames = found;
		}

		/// <summary>
		/// The attach point of that type; the view itself for Self; null when the model has none.
		/// </summary>
		public Transform F_GetAttachTransform(EM_EffectPointType pType)
		{
			if (pType == EM_EffectPointType.Self)
			{
				return transform;
			}
			Transform point;
			if (m_AttachPoints.TryGetValue(pType.ToString(), out point) && point != null)
			{
				return point;
			}
			return null;
		}

		/// <summary>
		/// The horse model the entity rides; none at this level.
		/// </summary>
		public virtual Transform F_GetHorseTransform()
		{
			return null;
		}

		protected void F_InitAvatarRender()
		{
			m_AvatarRenders = m_Avatar != null ? m_Avatar.GetComponentsInChildren<Renderer>(true) : new Renderer[0];
		}

		/// <summary>
		/// Clicks hit the model through a kinematic body and a collider.
		/// </summary>
		protected void CheckAndAddRigidbody()
		{
			if (m_Avatar == null)
			{
				return;
			}
			Rigidbody body = m_Avatar.GetComponent<Rigidbody>();
			if (body == null)
			{
				body = m_Avatar.AddComponent<Rigidbody>();
			}
			body.isKinematic = true;
			body.useGravity = false;
			if (m_Avatar.GetComponent<Collider>() == null)
			{
				m_Avatar.AddComponent<CapsuleCollider>();
			}
		}

		public void F_SetShowToHide()
		{
			if (m_Avatar != null)
			{
				m_Avatar.SetActive(false);
			}
			F_ShowHeadUI(false);
		}

		public void F_SetHideToShow()
		{
			if (m_Avatar != null)
			{
				m_Avatar.SetActive(true);
			}
			F_ShowHeadUI(true);
		}

		/// <summary>
		/// Plays on the model the scale tween an effect carries.
		/// </summary>
		public void F_PlayTween(TweenScale pTween)
		{
			if (pTween == null || m_Avatar == null)
			{
				return;
			}
			TweenScale tween = m_Avatar.GetComponent<TweenScale>();
			if (tween == null)
			{
				tween = m_Avatar.AddComponent<TweenScale>();
			}
			tween.from = pTween.from;
			tween.to = pTween.to;
			tween.duration = pTween.duration;
			tween.ResetToBeginning();
			tween.PlayForward();
		}

		/// <summary>
		/// Shows another model in place of the entity's own (a transformation); the state
		/// machine then plays plain clips until the entity's own model comes back.
		/// </summary>
		public void F_ChangeAvater(string pPath, Action pCallBack)
		{
			if (string.IsNullOrEmpty(pPath))
			{
				return;
			}
			AssetManager.GetInstance().F_GetAsset(pPath, delegate (UnityEngine.Object pObj)
			{
				GameObject go = pObj as GameObject;
				if (go == null)
				{
					return;
				}
				if (this == null)
				{
					Destroy(go);
					return;
				}
				if (m_Avatar != null)
				{
					Destroy(m_Avatar);
				}
				m_Avatar = go;
				go.transform.parent = transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localEulerAngles = Vector3.zero;
				go.transform.localScale = Vector3.one;
				InitGameObjAttachPoint(go.transform);
				F_InitAvatarRender();
				m_Animator = go.GetComponentInChildren<Animator>();
				if (m_StateMachine != null)
				{
					m_StateMachine.V_StateBit.V_NotChangeAva = false;
					m_StateMachine.F_InitFinshSetAnim(m_Animator);
					m_StateMachine.F_CheckAttributeChange();
				}
				if (pCallBack != null)
				{
					pCallBack();
				}
			}, true);
		}
		#endregion

		#region head bar and selection
		/// <summary>
		/// Loads the head bar (HeadUIPath) over the head attach point.
		/// </summary>
		protected virtual void CreateHeadUI()
		{
			CreateHeadUI(m_bShowHeadUI);
		}

		protected void CreateHeadUI(bool pShow)
		{
			m_bShowHeadUI = pShow;
			if (m_HeadUI != null || string.IsNullOrEmpty(HeadUIPath))
			{
				return;
			}
			AssetManager.GetInstance().F_GetAssetAndCheckPool(HeadUIPath, delegate (UnityEngine.Object pObj)
			{
				GameObject go = pObj as GameObject;
				if (go == null)
				{
					return;
				}
				if (this == null || m_Entity == null || m_HeadUI != null)
				{
					Destroy(go);
					return;
				}
				Transform head = F_GetAttachTransform(EM_EffectPointType.equ_heamal_strand) ?? transform;
				AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
				go.transform.parent = all != null && all.V_HeadTextRoot != null ? all.V_HeadTextRoot : transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one * 0.027f;
				if (go.GetComponent<BillBoardEff>() == null)
				{
					go.AddComponent<BillBoardEff>();
				}
				m_HeadUI = go.GetComponent<HeadUIBase>();
				if (m_HeadUI != null)
				{
					m_HeadUI.OnInitAll(m_FightEntity, head);
				}
				go.SetActive(m_bShowHeadUI);
			}, true);
		}

		public void F_ShowHeadUI(bool pIsShow)
		{
			m_bShowHeadUI = pIsShow;
			if (m_HeadUI != null)
			{
				m_HeadUI.gameObject.SetActive(pIsShow);
			}
		}

		/// <summary>
		/// Becomes the user's target: the selection ring shows under it and its head bar shows.
		/// </summary>
		public virtual void F_Selected()
		{
			V_IsSelectSelf = true;
			SetSelectResPath();
			if (m_SelectEffObj != null)
			{
				m_SelectEffObj.SetActive(true);
			}
			else if (!string.IsNullOrEmpty(m_SelectEffResPath))
			{
				AssetManager.GetInstance().F_GetAsset(m_SelectEffResPath, delegate (UnityEngine.Object pObj)
				{
					GameObject go = pObj as GameObject;
					if (go == null)
					{
						return;
					}
					if (this == null || m_SelectEffObj != null)
					{
						Destroy(go);
						return;
					}
					m_SelectEffObj = go;
					go.name = "SelectEff";
					go.transform.parent = transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localEulerAngles = Vector3.zero;
					go.transform.localScale = Vector3.one;
					go.SetActive(V_IsSelectSelf);
				}, true);
			}
			F_ShowHeadUI(true);
			if (m_HeadUI != null)
			{
				m_HeadUI.F_OnSelect(true);
			}
		}

		public virtual void F_ClearSelected()
		{
			V_IsSelectSelf = false;
			if (m_SelectEffObj != null)
			{
				m_SelectEffObj.SetActive(false);
			}
			if (m_HeadUI != null)
			{
				m_HeadUI.F_OnSelect(false);
			}
		}
		#endregion
	}
}
