/*
 * Plays a short entrance effect on its GameObject by scaling it from 0.95 to 1 and fading it from
 * 0 to 1 together, each over 0.33 seconds. Awake finds or adds a TweenScale and a
 * MyTweenAlphaExtend, configures both while disabled, and applies their start values at once.
 * Start then enables both tweens. Each tween's finish handler sets its own flag and calls
 * CheckTweenAllFinish, which waits for both flags before destroying this component and both tweens
 * and invoking V_OnEffectFinish.
 */
using UnityEngine;

namespace Core.Panel
{
	[ExecuteInEditMode]
	public class SecondLevelWinEffect : MonoBehaviour
	{
		//CallBack 
		public System.Action V_OnEffectFinish;
		private bool m_IsTweenPositionFinish;
		private bool m_IsTweenAlphaFinish;

		/// <summary>
		/// Calls GetComponent on every read and adds a TweenScale only when none exists, so
		/// repeated reads in Awake configure one shared instance.
		/// </summary>
		public TweenScale V_TweenScale
		{
			get
			{
				if(base.gameObject.GetComponent<TweenScale>() != null)
				{
					return base.gameObject.GetComponent<TweenScale>();
				}
				else
				{
					return base.gameObject.AddComponent<TweenScale>();
				}
			}
		}

		public MyTweenAlphaExtend V_TweenAlpha
		{
			get
			{
				if(base.gameObject.GetComponent<MyTweenAlphaExtend>() != null)
				{
					return base.gameObject.GetComponent<MyTweenAlphaExtend>();
				}
				else
				{
					return base.gameObject.AddComponent<MyTweenAlphaExtend>();
				}
			}
		}

		//Scale 
		private Vector3 m_v3From = new Vector3(0.95f, 0.95f, 0.95f);
		private Vector3 m_v3To = Vector3.one;
		private UITweener.Style m_MoveStyle;
		private AnimationCurve m_MoveAnimationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
		private bool m_MoveIgnoreTimeScale = true;
		private float m_MoveDelay;
		private float m_MoveDuration = 0.33f;
		
		//Alpha 
		private float m_fAlphaFrom;
		private float m_fAlphaTo = 1f;
		private UITweener.Style m_AlphaStyle;
		private AnimationCurve m_AlphaAnimationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
		private bool m_AlphaIgnoreTimeScale = true;
		private float m_AlphaDelay;
		private float m_AlphaDuration = 0.33f;

		void Awake()
		{
			V_TweenScale.enabled = false;
			V_TweenScale.from = m_v3From;
			V_TweenScale.to = m_v3To;
			V_TweenScale.style = m_MoveStyle;
			V_TweenScale.animationCurve = m_MoveAnimationCurve;
			V_TweenScale.ignoreTimeScale = m_MoveIgnoreTimeScale;
			V_TweenScale.delay = m_MoveDelay;
			V_TweenScale.duration = m_MoveDuration;
			// The scale tween reports completion through m_IsTweenPositionFinish.
			V_TweenScale.AddOnFinished(OnTweenPositionFinish);


			V_TweenAlpha.enabled = false;
			V_TweenAlpha.from = m_fAlphaFrom;
			V_TweenAlpha.to = m_fAlphaTo;
			V_TweenAlpha.style = m_AlphaStyle;
			V_TweenAlpha.animationCurve = m_AlphaAnimationCurve;
			V_TweenAlpha.ignoreTimeScale = m_AlphaIgnoreTimeScale;
			V_TweenAlpha.delay = m_AlphaDelay;
			V_TweenAlpha.duration = m_AlphaDuration;
			V_TweenAlpha.AddOnFinished(OnMyTweenAlphaExtend);
		
			// Applying the start scale here keeps the first rendered frame from showing full size
			// before Start enables the tween.
			transform.localScale = V_TweenScale.from;

			// The start alpha is written only when a UIPanel is present on the same object.
			UIPanel panel = base.gameObject.GetComponent<UIPanel>();
			if(panel != null)
			{
				panel.alpha = V_TweenAlpha.from;
			}
		}

		void Start()
		{
			V_TweenScale.enabled = true;
			V_TweenAlpha.enabled = true;
		}
		
		void OnTweenPositionFinish()
		{
			m_IsTweenPositionFinish = true;
			CheckTweenAllFinish();
		}

		void OnMyTweenAlphaExtend()
		{
			m_IsTweenAlphaFinish = true;
			CheckTweenAllFinish();
		}
		
		void CheckTweenAllFinish()
		{
			// Whichever tween finishes second triggers the teardown.
			if(m_IsTweenPositionFinish == true && m_IsTweenAlphaFinish == true)
			{
				// Unity defers the destroy to the end of the frame, so the lines below still run.
				Destroy(this);
				
				if(V_TweenScale != null)
				{
					Destroy(V_TweenScale);
				}

				if(V_TweenAlpha != null)
				{
					Destroy(V_TweenAlpha);
				}

				if(V_OnEffectFinish != null)
				{
					V_OnEffectFinish.Invoke();
				}
			}
		}
		
	}
}
