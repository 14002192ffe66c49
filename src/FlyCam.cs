/*
 * Flies this object around WaypointCam's static waypoint list in a loop: each frame it turns
 * toward the current waypoint, moves along its own facing, and advances once close enough.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {

	private int currentWaypoint = 0;

	public float rotateSpeed = 1.0f;
	public float moveSpeed = 10.0f;
	public float magnitudeMax = 10.0f;
	
	void Update () {
		if(WaypointCam.waypoints.Length > 0) {
			//move to center waypoints
			Vector3 waypoint = transform.InverseTransformPoint(new Vector3( WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z));
			
			// camera look waypoints
			Vector3 waypoint2 = new Vector3( WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z);
			Quaternion rotation = Quaternion.LookRotation(waypoint2 - transform.position);
			// Slerp by deltaTime*rotateSpeed closes a fraction of the remaining angle each frame,
			// about 1.7% at 60 fps with speed 1.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*rotateSpeed);

			Vector3 forward = transform.TransformDirection(Vector3.forward);
			transform.position += forward * moveSpeed * Time.deltaTime;

			// check magnitude to next waypoint
			if(waypoint.magnitude < magnitudeMax) {
				currentWaypoint++;
				if(currentWaypoint >= WaypointCam.waypoints.Length) {
					currentWaypoint = 0;
				}
			}	
		}
	}
}
