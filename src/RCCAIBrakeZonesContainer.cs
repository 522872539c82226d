/*
 * Draws each listed brake zone in the Scene view as a translucent red box sized to its
 * BoxCollider; every listed transform needs a BoxCollider.
 */
using UnityEngine;
using System.Collections.Generic;

public class RCCAIBrakeZonesContainer : MonoBehaviour {
	public List<Transform> brakeZones = new List<Transform>();
	void OnDrawGizmos() {
		for (int i = 0; i < brakeZones.Count; i++) {
			// Setting the matrix lets DrawCube at the origin follow the zone's position, rotation
			// and scale.
			Gizmos.matrix = brakeZones[i].transform.localToWorldMatrix;
			Gizmos.color = new Color(1f, 0f, 0f, .25f);
			Vector3 brSize = brakeZones[i].GetComponent<BoxCollider>().size;
			Gizmos.DrawCube(Vector3.zero, brSize);
		}
	}
}
