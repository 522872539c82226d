using UnityEngine;

public class woodcollision1 : MonoBehaviour {
	// Set when this cargo log falls against a "crashed" object; GameGUI then fails the run.
	public static bool woodcrashed;

	void Awake () {
		// Static, so it would otherwise carry over from the previous scene.
		woodcrashed = false;
	}

	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "crashed") {
			woodcrashed = true;
		}
	}
}
