using UnityEngine;

/// <summary>
/// Added by Drag to the body it holds: the Horizontal axis turns it about Z at up to 100 degrees
/// per second, as Move does for a held piece.
/// </summary>
public class Rotate : MonoBehaviour {

	private int rotateSpeed = 100;

	void Update () {
		transform.Rotate( Vector3.forward, Input.GetAxis( "Horizontal" ) * rotateSpeed * Time.deltaTime );
	}
}
