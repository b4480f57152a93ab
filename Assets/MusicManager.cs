using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lives on the Options object and holds every sound-effect source, so Options can mute and unmute
/// them together.
/// </summary>
public class MusicManager : MonoBehaviour {

	public List<AudioSource> sfx = new List<AudioSource>();

}
