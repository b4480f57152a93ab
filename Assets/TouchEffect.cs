/*
 * While the left mouse button is held, keeps the particle emitter emitting at the cursor's world
 * position on z = 0; releasing the button stops emission.
 */
using UnityEngine;

public class TouchEffect : MonoBehaviour {

	private bool mouseHold = false;
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			mouseHold = true;
		}
		if (Input.GetMouseButtonUp (0)) {
			mouseHold = false;
			transform.particleEmitter.emit = false;
		}		
		if (mouseHold) {
			Vector3 newPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			newPos.z = 0;
			transform.position = newPos;
			transform.particleEmitter.emit = true;
		}
	
	}
}
