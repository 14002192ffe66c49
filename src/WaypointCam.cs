/*
 * Publishes this object's and its children's transforms as FlyCam's static waypoint array and
 * draws them as gizmo spheres.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {

	public Color WaypointsColor = new Color ( 1f, 0f, 0f, 1f);

	public static Transform[] waypoints;
	public bool draw=true;

	void Awake() {
		// GetComponentsInChildren includes this object's own transform, so it is waypoint 0.
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}

	void OnDrawGizmos() {
		if(draw){
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform waypoint in waypoints) {
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(waypoint.position, 1.0f);
				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(waypoint.position, 6f);
			}
		}
	}
}
