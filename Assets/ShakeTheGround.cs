using UnityEngine;

/// <summary>
/// On the Ground object. SetStartShaking shakes the ground about its place for shakeTime seconds,
/// then it stands still where it was; the in-level GUI hides its counters meanwhile.
/// </summary>
public class ShakeTheGround : MonoBehaviour {

	public float shakeTime = 5f;
	public float amplitude = 0.3f;

	private Vector3 origin;
	private float timer;
	private bool shaking = false;
	private GUIInGame gui;

	void Start () {
		origin = transform.position;
		gui = GameObject.Find("GUIInGame").GetComponent<GUIInGame>();
	}

	void Update () {
		if (!shaking)
			return;

		timer += Time.deltaTime;
		if (timer < shakeTime) {
			transform.position = origin + new Vector3(Random.Range(-amplitude, amplitude), Random.Range(-amplitude, amplitude), 0);
		}
		else {
			transform.position = origin;
			shaking = false;
			gui.earthquake = false;
		}
	}

	public void SetStartShaking () {
		timer = 0;
		shaking = true;
		gui.earthquake = true;
	}
}
