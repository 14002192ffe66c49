using System;
using MU.Data.Net;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.FindTreasure
{
	/// <summary>
	/// One drawn item of the treasure-hunt result window. The reveal plays one item after the
	/// other: F_BeginTween shows the item with its pop tween and calls back when it ends (at
	/// once when the item has no tween); F_OnEnd plays the landing effect; F_EndTween stops a
	/// running reveal.
	/// </summary>
	public class FindTreasureResultItem : ItemIconBase
	{
		[SerializeField]
		private UITweener m_Tween;
		[SerializeField]
		private GameObject m_EndEffect;

		private Action m_OnFinish;

		public void F_RefreshByItem(ItemInfo info)
		{
			F_Refresh(info);
			F_SetBind(info != null && info.isBind == 1);
			if (m_EndEffect != null)
			{
				m_EndEffect.SetActive(false);
			}
		}

		public void F_SetShow(bool show)
		{
			gameObject.SetActive(show);
		}

		public void F_BeginTween(Action onFinish)
		{
			m_OnFinish = onFinish;
			gameObject.SetActive(true);
			if (m_Tween == null)
			{
				Finish();
				return;
			}
			EventDelegate.Set(m_Tween.onFinished, Finish);
			m_Tween.ResetToBeginning();
			m_Tween.PlayForward();
		}

		public void F_OnEnd()
		{
			if (m_EndEffect != null)
			{
				m_EndEffect.SetActive(true);
			}
		}

		public void F_EndTween()
		{
			m_OnFinish = null;
			if (m_Tween != null)
			{
				m_Tween.enabled = false;
			}
		}

		void Finish()
		{
			Action cb = m_OnFinish;
			m_OnFinish = null;
			if (cb != null)
			{
				cb();
			}
		}
	}
}
