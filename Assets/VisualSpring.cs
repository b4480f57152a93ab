/*
 * Shows a line between a spring joint and its connected body while the World object's Drag
 * component reports dragging, and hides the line otherwise. Both objects are looked up by name at
 * Start.
 */
using UnityEngine;

public class VisualSpring : MonoBehaviour {

    private LineRenderer visualSpring;
    private Drag drag;

	// Use this for initialization
	void Start () {
        drag = GameObject.Find("World").GetComponent<Drag>();
        visualSpring = GameObject.Find("VisualSpring").GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        if (drag.isDragging)
        {
            visualSpring.enabled = true;
            // Endpoints are reset every frame so the line follows both objects as they move.
            visualSpring.SetPosition(0, drag.springJoint.transform.position);
            visualSpring.SetPosition(1, drag.springJoint.connectedBody.gameObject.transform.position);
        }
        else
        {
            visualSpring.enabled = false;
        }
	}
}
