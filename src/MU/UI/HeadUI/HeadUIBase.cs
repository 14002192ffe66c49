using MU.Entity;
using UnityEngine;

namespace MU.UI.HeadUI
{
	/// <summary>
	/// Base of the bars shown over an entity's head: it follows the head attach point, shows the
	/// entity's name and marks the selected target.
	/// </summary>
	public class HeadUIBase : MonoBehaviour
	{
		[SerializeField]
		protected UILabel m_NameLabel;
		[SerializeField]
		protected GameObject m_SelectObj;

		protected MU.Entity.Entity m_Entity;
		protected Transform m_FollowPoint;
		protected bool m_IsSelected;

		/// <summary>
		/// Shows the bar for pEntity over pFollowPoint.
		/// </summary>
		public void OnInitAll(MU.Entity.Entity pEntity, Transform pFollowPoint)
		{
			m_Entity = pEntity;
			m_FollowPoint = pFollowPoint;
			if (m_Entity != null)
			{
				SetName(m_Entity.V_Name);
			}
			InitInfo();
			FollowPoint();
		}

		protected virtual void SetName(string name)
		{
			if (m_NameLabel != null)
			{
				m_NameLabel.text = name ?? string.Empty;
			}
		}

		/// <summary>
		/// The bar's own content; nothing beyond the name at this level.
		/// </summary>
		protected virtual void InitInfo()
		{
		}

		/// <summary>
		/// Marks (or unmarks) the bar of the user's target.
		/// </summary>
		public void F_OnSelect(bool pIsSelfUnit)
		{
			m_IsSelected = pIsSelfUnit;
			if (m_SelectObj != null)
			{
				m_SelectObj.SetActive(pIsSelfUnit);
			}
		}

		public bool V_IsSelected
		{
			get { return m_IsSelected; }
		}

		protected virtual void LateUpdate()
		{
			FollowPoint();
		}

		private void FollowPoint()
		{
			if (m_FollowPoint != null)
			{
				transform.position = m_FollowPoint.position;
			}
		}
	}
}
