// Stand-in for the NGUI plug-in: RealTime, the clock that ignores the time scale.
using UnityEngine;

public class RealTime : MonoBehaviour
{
	public static float time { get { return Time.realtimeSinceStartup; } }
}
