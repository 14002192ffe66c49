using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// One shot camera of ShotByPerWithHorse: its slot index, the camera object (rendering into a
	/// texture), and where the shown model (a horse with its rider) stands and faces before it.
	/// </summary>
	public class ShotByPerWithHorseCameraData
	{
		/// <summary>The slot index ShotByPerWithHorse gave (-1: no camera).</summary>
		public int index = -1;
		public GameObject cameraObject;
		public Vector3 actorPos;
		public Quaternion actorAng = Quaternion.identity;
	}
}
