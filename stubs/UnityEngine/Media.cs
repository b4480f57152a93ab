// A stand-in for the Unity engine (not Unity): nothing is drawn, played or animated here. Each
// class keeps what the scripts set and what was last played, so the state can be read.
namespace UnityEngine {

	public class Texture : Object { }

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { }
	}

	// There is no video decoder: every movie lasts this one fixed length.
	public class MovieTexture : Texture {
		public const float Length = 5f;
		public float duration { get { return Length; } }
		public bool loop;
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class AudioClip : Object { }

	public class TextAsset : Object {
		public string text;
		public override string ToString () { return text; }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;

		public void SetColor (string propertyName, Color value) {
			if (propertyName == "_Color") color = value;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public AudioClip lastPlayed;

		public void Play () {
			isPlaying = true;
			lastPlayed = clip;
		}

		public void Pause () { isPlaying = false; }

		// As in Unity, a one-shot object plays the clip.
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
			AudioSource source = new GameObject ("One shot audio").AddComponent<AudioSource> ();
			source.transform.position = position;
			source.clip = clip;
			source.volume = volume;
			source.Play ();
		}
	}

	public enum PlayMode { StopSameLayer }

	public class Animation : Behaviour {
		public bool isPlaying;
		public string lastPlayed;

		public bool Play (string animation) { return Play (animation, PlayMode.StopSameLayer); }

		public bool Play (string animation, PlayMode mode) {
			isPlaying = true;
			lastPlayed = animation;
			return true;
		}

		public void Stop () { isPlaying = false; }
	}

	public class ParticleEmitter : Component {
		public bool enabled = true;
		public bool emit = true;
		public float minSize = 0.1f, maxSize = 0.1f;
	}

	public class ParticleAnimator : Component {
		public Color[] colorAnimation = new Color[5];
	}

	public enum PrimitiveType { Sphere }
}
