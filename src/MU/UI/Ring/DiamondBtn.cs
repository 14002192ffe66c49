using UnityEngine;
using MU.Common;

namespace MU.UI.Ring
{
	/// <summary>
	/// Tab button of one god weapon in the diamond panel (an item of its UIGroup): the frame of
	/// the weapon's energy-stone quality and the red dot.
	/// </summary>
	public class DiamondBtn : BaseMonoBehaviour
	{
		[SerializeField]
		private UISprite m_QualitySpr;
		[SerializeField]
		private GameObject m_Dot;

		private int m_Quality = -1;

		public GameObject V_dot
		{
			get { return m_Dot; }
		}

		public int V_Quality
		{
			get { return m_Quality; }
		}

		/// <summary>Quality 0 or less hides the frame.</summary>
		public void F_SetQuality(int pQuality)
		{
			m_Quality = pQuality;
			if (m_QualitySpr == null)
			{
				return;
			}
			string sprName = pQuality > 0 ? UtilItem.F_GetItemQualitySprName(pQuality) : string.Empty;
			m_QualitySpr.gameObject.SetActive(!string.IsNullOrEmpty(sprName));
			if (!string.IsNullOrEmpty(sprName))
			{
				m_QualitySpr.spriteName = sprName;
			}
		}
	}
}
