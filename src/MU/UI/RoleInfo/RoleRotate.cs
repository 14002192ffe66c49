using UnityEngine;

namespace MU.UI.RoleInfo
{
	/// <summary>
	/// Lets the player turn a role model shown in the UI (the role window's avatar clone) by
	/// dragging on it: the model turns about its Y axis with the horizontal drag, half a degree
	/// per pixel. Needs a collider on the same object, which the caller adds.
	/// </summary>
	public class RoleRotate : BaseMonoBehaviour
	{
		[SerializeField]
		private float m_RotSpeed = 1.0f;

		public float V_RotSpeed
		{
			get { return m_RotSpeed; }
			set { m_RotSpeed = value; }
		}

		void OnDrag(Vector2 delta)
		{
			if (UICamera.currentTouch != null)
			{
				// A drag is not also a click.
				UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
			}
			F_Rotate(delta.x);
		}

		/// <summary>Turns the model for a horizontal drag of pDeltaX pixels.</summary>
		public void F_Rotate(float pDeltaX)
		{
			transform.localRotation = Quaternion.Euler(0, -0.5f * pDeltaX * m_RotSpeed, 0) * transform.localRotation;
		}
	}
}
