/*
 * Slides its GameObject in horizontally from local position (-545, 15, 0) to (0, 15, 0) over 0.66
 * seconds using a TweenPosition on the same object. Awake finds or adds the tween, configures it
 * disabled and places the object at the start point at once. Start enables the tween, and its
 * finish handler sets the flag and calls CheckTweenAllFinish. That method destroys this component
 * and the tween, then invokes V_OnEffectFinish.
 */
using UnityEngine;

namespace Core.Panel
{
	[ExecuteInEditMode]
	public class TopWindowEffect : MonoBehaviour
	{
		//CallBack 
		public System.Action V_OnEffectFinish;
		private bool m_IsTweenPositionFinish;

		/// <summary>
		/// Calls GetComponent on each read and adds a TweenPosition only when none exists.
		/// </summary>
		public TweenPosition V_TweenPosition
		{
			get
			{
				if(base.gameObject.GetComponent<TweenPosition>() != null)
				{
					return base.gameObject.GetComponent<TweenPosition>();
				}
				else
				{
					return base.gameObject.AddComponent<TweenPosition>();
				}
			}
		}

		//Position 
		private Vector3 m_v3From = new Vector3(-545f, 15f, 0f);
		private Vector3 m_v3To = new Vector3(0f, 15f, 0f);
		private UITweener.Style m_MoveStyle;
		private AnimationCurve m_MoveAnimationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
		private bool m_MoveIgnoreTimeScale = true;
		private float m_MoveDelay;
		private float m_MoveDuration = 0.66f;

		void Awake()
		{
			V_TweenPosition.enabled = false;
			V_TweenPosition.from = m_v3From;
			V_TweenPosition.to = m_v3To;
			V_TweenPosition.style = m_MoveStyle;
			V_TweenPosition.animationCurve = m_MoveAnimationCurve;
			V_TweenPosition.ignoreTimeScale = m_MoveIgnoreTimeScale;
			V_TweenPosition.delay = m_MoveDelay;
			V_TweenPosition.duration = m_MoveDuration;
			V_TweenPosition.AddOnFinished(OnTweenPositionFinish);
		
			// Placing the object at the start point before Start keeps it from appearing at its
			// resting position for a frame.
			transform.localPosition = V_TweenPosition.from;
		}
		
		void Start()
		{
			V_TweenPosition.enabled = true;
		}
		
		void OnTweenPositionFinish()
		{
			m_IsTweenPositionFinish = true;
			CheckTweenAllFinish();
		}
		
		void OnMyTweenAlphaExtend()
		{
			CheckTweenAllFinish();
		}
		
		void CheckTweenAllFinish()
		{
			// This check tests only the position flag, so OnMyTweenAlphaExtend also ends the
			// effect once the position tween has finished.
			if(m_IsTweenPositionFinish == true )
			{
				// Destruction is deferred to the end of the frame, so the cleanup and the callback
				// below still run.
				Destroy(this);

				if(V_TweenPosition != null)
				{
					Destroy(V_TweenPosition);
				}

				if(V_OnEffectFinish != null)
				{
					V_OnEffectFinish.Invoke();
				}
			}
		}

		/// <summary>
		/// Searches only the direct children of pGo for one named "chain". If that child is missing
		/// or has no Animator, nothing happens.
		/// </summary>
		void ClickChain(GameObject pGo)
		{
			//chain

			Transform tchain = pGo.transform.FindChild("chain");
			if(tchain)
			{
				Animator animator = tchain.GetComponent<Animator>();
				if(animator)
				{
					animator.Play("Take 001");
				}
			}
		}
	}
}
