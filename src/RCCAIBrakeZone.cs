/*
 * Holds a brake zone's targetSpeed, 50 by default.
 */
using UnityEngine;

public class RCCAIBrakeZone : MonoBehaviour {
	public float targetSpeed = 50f;
}
