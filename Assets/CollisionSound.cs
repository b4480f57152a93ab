/*
 * Plays sfx_drop from Resources on the first collision, then removes its own component so later
 * collisions stay silent.
 */
using UnityEngine;

public class CollisionSound : MonoBehaviour {
	
	AudioClip dropSound;

	void Start() {
		
		dropSound = Resources.Load("_Sounds/sfx_drop") as AudioClip;
		audio.clip = dropSound;
		
	}
	
	void OnCollisionEnter() {
		
		audio.Play();
		
		Destroy(gameObject.GetComponent("CollisionSound"));
	}

	void Update() {
	}
	
}
