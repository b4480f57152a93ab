/*
 * Play enables the particle emitter and moves the object along x at height 14 by speed ×
 * deltaTime, sweeping back and forth between x = -80 and x = 73.
 */
using UnityEngine;

public class PlayParticleEffect : MonoBehaviour {
	private float tempx;
		private bool right = true;
		private float speed = 50;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

		public void Play () {

				transform.GetComponent<ParticleEmitter> ().enabled = true;

				// Past either bound the object snaps back onto it and reverses; right persists
				// between calls, so the sweep continues.
				if (transform.position.x < -80) {
						transform.position = new Vector3 (-80, 14, 0);
						right = true;
				}
				else if (transform.position.x>73)
				{
						transform.position = new Vector3 (73, 14, 0);
						right = false;
				}
				tempx = transform.position.x;
				if (right) {
						tempx += Time.deltaTime * speed;
						transform.position = new Vector3 (tempx, 14, 0);
				} else {
						tempx -= Time.deltaTime*speed;
						transform.position = new Vector3 (tempx, 14, 0);
				}
		}
}
