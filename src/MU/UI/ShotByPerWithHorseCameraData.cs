using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// One shot camera of ShotByPerWithHorse: its slot index, the camera object (rendering into a
	/// texture), and where the shown model (a horse with its rider) stands and faces before it.
	/// </summary>
	public struct ShotByPerWithHorseCameraData
	{
		/// <summary>The slot index ShotByPerWithHorse gave (a value, like Core.MVC.CameraData: callers read
		/// cameraObject/index of a field never assigned and set -1 themselves for "no camera").</summary>
		public int index;
		public GameObject cameraObject;
		public Vector3 actorPos;
		public Quaternion actorAng;
	}
}
