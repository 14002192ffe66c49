using UnityEngine;

namespace MU.UI.Ring
{
	/// <summary>
	/// Unlock progress of one god weapon in the diamond panel: a filled sprite that grows with
	/// the progress (0..1) and the point the unlock effect plays at.
	/// </summary>
	public class UnlockProgress : BaseMonoBehaviour
	{
		[SerializeField]
		private UISprite m_FillSprite;
		[SerializeField]
		private UIProgressBar m_ProgressBar;
		/// <summary>Where the unlock effect is placed; this object when not set.</summary>
		[SerializeField]
		private Transform m_UnlockPos;

		private float m_Progress;

		public float V_Progress
		{
			get { return m_Progress; }
		}

		public void F_SetProgress(float pValue)
		{
			m_Progress = Mathf.Clamp01(pValue);
			if (m_FillSprite != null)
			{
				m_FillSprite.fillAmount = m_Progress;
			}
			if (m_ProgressBar != null)
			{
				m_ProgressBar.value = m_Progress;
			}
		}

		public Vector3 F_GetUnlockPos()
		{
			return m_UnlockPos != null ? m_UnlockPos.position : transform.position;
		}
	}
}
