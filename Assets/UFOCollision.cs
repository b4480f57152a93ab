/*
 * Plays a sound on every collision and counts touching objects tagged Blocks or Tower, keeping
 * overlap true while that count is above zero. Start adds an AudioSource and registers it in the
 * MusicManager sfx list on the Options object, so the mute option can silence it.
 */
using UnityEngine;

public class UFOCollision : MonoBehaviour
{
		public bool DataCollection = false;

		public bool overlap;

		public AudioClip sound;
		public float soundVolume = 2f;
		private AudioSource source; // Just for the spawn time scene

		private int touchCount = 0;
		// Use this for initialization
		void Start ()
		{
				AddSound ();

		}

		// Update is called once per frame
		void Update ()
		{
				Vector3 rot = transform.rotation.eulerAngles;
				// Euler angles lie in 0–360, so the animation keeps running only while z stays
				// within 92 degrees of upright one way or 60 the other.
				if (rot.z < 300 && rot.z > 92)
						transform.animation.Stop ();
		}
		
		void OnCollisionEnter (Collision col)
		{
				PlaySound ( );
				if (col.transform.tag == "Blocks" || col.transform.tag == "Tower") {
						touchCount ++;
						overlap = true;
				}
				


		}

		void OnCollisionExit (Collision col)
		{
				if (col.transform.tag == "Blocks" || col.transform.tag =="Tower") {
						touchCount --;
						if (touchCount==0)
							overlap = false;
				}
		}

		void AddSound ()
		{

				source = gameObject.AddComponent ("AudioSource") as AudioSource;
				MusicManager mManager = GameObject.Find ( "Options" ). GetComponent<MusicManager> ();
				mManager.sfx.Add ( gameObject.GetComponent<AudioSource> () );
		}
	
		void PlaySound ()
		{
				if (sound) {
						source.clip = sound;
						source.volume = soundVolume;
						source.Play ();
				}
		}
}
