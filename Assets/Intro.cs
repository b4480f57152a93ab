/*
 * Plays the intro movie full screen on PC, then moves to Menu_tiers. EndIntro waits for the
 * movie's length before loading that scene, with a wait of zero if there is no movie. The skip
 * button in the top-left corner loads the same scene at once.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {
    public enum Device{
        PC = 1,
        Tablet
    };

	public GUISkin introSkin;
	private MovieTexture introMovie;
	private Rect movieTextRect;

	public AudioClip sound;
	private Texture skipTex;
	
	public float soundVolume = 2f;
    public Device device = Device.PC;

	// Use this for initialization
	void Start () {
        movieTextRect = new Rect(0, 0, Screen.width, Screen.height);
        // Only PC loads the movie; on Tablet introMovie stays null and the intro moves on at once.
        if (device == Device.PC)
        {
            introMovie = (MovieTexture)Resources.Load("IntroMovie/intro");
            skipTex = (Texture)Resources.Load("Buttons/next");
            Debug.Log(introMovie);
        }

        // The wait length is read once here, so it must come after the movie has been loaded.
        StartCoroutine(EndIntro(introMovie ? introMovie.duration : 0));
	}
	
	void OnGUI(){
		GUI.skin = introSkin ;
		
		if (introMovie) GUI.DrawTexture(movieTextRect, introMovie);

		// On Tablet skipTex is never loaded, so this button is drawn with no texture.
		if(GUI.Button(new Rect(0,0,Screen.width/10f,Screen.height/10f), skipTex)){
			Application.LoadLevel("Menu_tiers");
		}
    	if (introMovie) introMovie.Play();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void	PlaySound(){
     	if(sound)
        {
        	AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position, soundVolume);
        }
	}

    IEnumerator EndIntro(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel("Menu_tiers");
    }
}
