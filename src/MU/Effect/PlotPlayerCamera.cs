using UnityEngine;

namespace MU.Effect {
	[ExecuteInEditMode]
	public class PlotPlayerCamera : MonoBehaviour {
		#region Field

		[SerializeField]
		GameObject v_LookTarget = null;
		#endregion

		#region Inherit
		// Use this for initialization
		void Start ( ) {

		}

		// Update is called once per frame
		void Update ( ) {
			if ( v_LookTarget != null ) {
				// Position the camera 16 units behind the character.
				transform.position = v_LookTarget.transform.position;
				// The offset is along world forward, not the target's facing, so turning the
				// target does not swing the camera.
				transform.position -= Vector3.forward * 16;

				// Look at a point 0.8 units above the character.
				Vector3 temp = v_LookTarget.transform.position;
				temp.y += 0.8f;
				transform.LookAt ( temp );

				// Rotate that angle out and around the character at an angle.
				transform.RotateAround ( v_LookTarget.transform.position, new Vector3 ( 1f, 0, 0 ), 38 );

				transform.RotateAround ( v_LookTarget.transform.position, new Vector3 ( 0, 1f, 0 ), 45 );
			}
		}
		#endregion
	}
}
