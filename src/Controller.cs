using UnityEngine;

public class Controller : MonoBehaviour {
	// Cargo logs that fell into this trigger volume; GameGUI adds them to the coins on completion.
	public static int woodfall;

	void Awake () {
		// Static, so it would otherwise carry over from the previous scene.
		woodfall = 0;
	}

	void OnTriggerEnter (Collider other) {
		if (other.GetComponent<woodcollision1> () != null) {
			woodfall++;
		}
	}
}
