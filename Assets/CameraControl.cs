using UnityEngine;

/// <summary>
/// Sets the main camera's orthographic half-height once per scene.
/// </summary>
public class CameraControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Android gets a smaller view size than the other platforms.
		if(Application.platform == RuntimePlatform.Android) {
			//keep the ratio of 4 to 3
			Camera.main.orthographicSize = 8.8f;
		}
		else {
			Camera.main.orthographicSize = 10f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
