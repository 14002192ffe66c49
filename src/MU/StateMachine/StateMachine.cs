using System.Collections.Generic;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.StateMachine
{
	/// <summary>
	/// Entity state machine: holds one state per EM_ActionState and switches between them.
	/// The view that owns it drives F_Process every frame; the states play their clips on the
	/// body animator (and the horse or wing animator for riders and flyers).
	/// </summary>
	public class StateMachine
	{
		/// <summary>
		/// Length assumed for a clip when no animator reports one (a placeholder model).
		/// </summary>
		public const float DEFAULT_CLIP_LENGTH = 1f;

		private EntityFightView m_View;
		private EntityFight m_Entity;
		private Dictionary<EM_ActionState, StateBase> m_States = new Dictionary<EM_ActionState, StateBase>();
		private StateBase m_CurState;
		private EM_ActionState m_CurStateType = EM_ActionState.None;

		private Animator m_Animator;
		private Animator m_HorseAnimator;
		private Animator m_FlyAnimator;
		private Animator m_PlayAnimator;
		private string m_CurAnimName = string.Empty;
		private float m_AnimStartTime;
		private float m_AnimSpeed = 1f;

		/// <summary>
		/// What the entity may do in its current state (move, cast, be hit).
		/// </summary>
		public StateBit V_StateBit = new StateBit();

		public StateMachine(EntityFightView pView, EntityFight pEntity)
		{
			m_View = pView;
			m_Entity = pEntity;
			AddState(EM_ActionState.StandIdle, new StateIdle());
			AddState(EM_ActionState.Move, new StateMove());
			AddState(EM_ActionState.Attack, new StateSkill());
			AddState(EM_ActionState.Hit, new StateHit());
			AddState(EM_ActionState.Dead, new StateDead());
		}

		private void AddState(EM_ActionState pType, StateBase pState)
		{
			pState.F_InitState(m_Entity, this);
			m_States[pType] = pState;
		}

		/// <summary>
		/// The body animator of the loaded model.
		/// </summary>
		public void F_InitFinshSetAnim(Animator pAnimator)
		{
			m_Animator = pAnimator;
			m_HorseAnimator = null;
			m_FlyAnimator = null;
		}

		public EntityFightView F_GetMachineView()
		{
			return m_View;
		}

		public EM_ActionState F_GetCurState()
		{
			return m_CurStateType;
		}

		/// <summary>
		/// Leaves the current state and enters pState when the current state allows it.
		/// </summary>
		public bool F_ChangeState(EM_ActionState pState, string pActionName = "")
		{
			StateBase next;
			if (!m_States.TryGetValue(pState, out next))
			{
				return false;
			}
			if (m_CurState != null && !m_CurState.F_IsCanChange(pState))
			{
				return false;
			}
			if (m_CurState != null)
			{
				m_CurState.F_Exit();
			}
			m_CurState = next;
			m_CurStateType = pState;
			return next.F_Enter(pActionName);
		}

		/// <summary>
		/// Called every frame by the owning view.
		/// </summary>
		public void F_Process()
		{
			if (m_CurState != null)
			{
				m_CurState.F_Process();
			}
		}

		/// <summary>
		/// The entity's looks changed (horse, wing, stance): the current state picks its clip again.
		/// </summary>
		public void F_CheckAttributeChange()
		{
			if (m_CurState != null)
			{
				m_CurState.F_CheckAttributeChange();
			}
		}

		/// <summary>
		/// True when the view stands in the AR scene rather than on the map.
		/// </summary>
		public bool F_IsARView()
		{
			return m_View != null && m_View.V_IsARView;
		}

		/// <summary>
		/// The horse's animator (the model under the view's horse attach point), which plays the
		/// horse half of a riding clip.
		/// </summary>
		public Animator F_GetPlayerHorseAnimator()
		{
			if (m_HorseAnimator == null && m_View != null)
			{
				Transform horse = m_View.F_GetHorseTransform();
				if (horse != null)
				{
					m_HorseAnimator = horse.GetComponentInChildren<Animator>();
				}
			}
			return m_HorseAnimator;
		}

		/// <summary>
		/// The wing's animator, which plays the flying clips.
		/// </summary>
		public Animator F_GetPlayerFlyAnimator()
		{
			if (m_FlyAnimator == null && m_View != null)
			{
				PlayerView player = m_View as PlayerView;
				Transform wing = player != null ? player.F_GetWeaponObj(EM_EquWearType.Wing) : null;
				if (wing != null)
				{
					m_FlyAnimator = wing.GetComponentInChildren<Animator>();
				}
			}
			return m_FlyAnimator;
		}

		/// <summary>
		/// Plays pActionName on the body (and pHorseName on the horse, pDoubleName on the wing
		/// animator when those are given). False when no clip name is given.
		/// </summary>
		public bool F_PlayStateAnim(string pActionName, string pHorseName = "", string pDoubleName = "", float pSpeed = 1f)
		{
			if (string.IsNullOrEmpty(pActionName))
			{
				return false;
			}
			m_CurAnimName = pActionName;
			m_AnimStartTime = Time.time;
			m_AnimSpeed = pSpeed > 0f ? pSpeed : 1f;
			m_PlayAnimator = m_Animator;
			if (!string.IsNullOrEmpty(pHorseName) && m_HorseAnimator != null)
			{
				m_HorseAnimator.speed = m_AnimSpeed;
				m_HorseAnimator.Play(pHorseName, 0, 0f);
			}
			if (!string.IsNullOrEmpty(pDoubleName) && m_FlyAnimator != null)
			{
				// The wing plays the named clip and the body the second one.
				m_FlyAnimator.speed = m_AnimSpeed;
				m_FlyAnimator.Play(pActionName, 0, 0f);
				if (m_Animator != null)
				{
					m_Animator.speed = m_AnimSpeed;
					m_Animator.Play(pDoubleName, 0, 0f);
				}
				m_PlayAnimator = m_FlyAnimator;
				return true;
			}
			if (m_Animator != null)
			{
				m_Animator.speed = m_AnimSpeed;
				m_Animator.Play(pActionName, 0, 0f);
			}
			return true;
		}

		public string V_CurAnimName
		{
			get { return m_CurAnimName; }
		}

		/// <summary>
		/// How far the current clip has played (1 = once through). Without an animator that
		/// reports a length the clip counts as DEFAULT_CLIP_LENGTH seconds long.
		/// </summary>
		public float F_GetCurAnimPlayNormalizedTime()
		{
			if (m_PlayAnimator != null)
			{
				AnimatorStateInfo info = m_PlayAnimator.GetCurrentAnimatorStateInfo(0);
				if (info.length > 0f)
				{
					return info.normalizedTime;
				}
			}
			return (Time.time - m_AnimStartTime) * m_AnimSpeed / DEFAULT_CLIP_LENGTH;
		}

		/// <summary>
		/// Idle, run and fly clips loop; attack, hit and death clips play once.
		/// </summary>
		public bool F_IsGetCurAnimLoop()
		{
			if (m_PlayAnimator != null && m_PlayAnimator.GetCurrentAnimatorStateInfo(0).loop)
			{
				return true;
			}
			string name = m_CurAnimName ?? string.Empty;
			return name.EndsWith("idle") || name.EndsWith("idel") || name.EndsWith("run") || name.EndsWith("move");
		}
	}

	/// <summary>
	/// The control flags of a state: whether the entity may move, cast a skill or be hit, and
	/// the two looks flags the idle and move states read.
	/// </summary>
	public class StateBit
	{
		private bool m_CanMove = true;
		private bool m_CanSkill = true;
		private bool m_CanHit = true;

		/// <summary>
		/// The entity shows its own model (not a transformed one): horse, wing and stance clips apply.
		/// </summary>
		public bool V_NotChangeAva = true;

		/// <summary>
		/// A charged skill is held: idle keeps its charging pose.
		/// </summary>
		public bool V_Saveing;

		/// <summary>
		/// Sets every control at once: true gives full control (idle, move), false none (skill, death).
		/// </summary>
		public void F_RestAllControlValue(bool pValue = false)
		{
			m_CanMove = pValue;
			m_CanSkill = pValue;
			m_CanHit = pValue;
		}

		public bool F_GetCanMove()
		{
			return m_CanMove;
		}

		public bool F_GetCanSkill()
		{
			return m_CanSkill;
		}

		public bool F_GetCanHit()
		{
			return m_CanHit;
		}
	}
}
