/*
 * Shows a draggable Options window with sound and music sliders from 0 to 1, both starting at
 * full, plus a Back button to Menu_main.
 */
using UnityEngine;

public class MenuOptions : MonoBehaviour {
	
	private const int MENU_WINDOW_ID = 0;
	public GUISkin mySkin;
	public GUIStyle myStyle;
	
	private float soundVolume;
	private float musicVolume;
	
	private Rect _menuWindowRect;


	private Rect _soundRect;
	private Rect _soundTextRect;
	private Rect _musicRect;
	private Rect _musicTextRect;
	private Rect _backRect;



	void Start () {

		_menuWindowRect = new Rect(Screen.width/4, Screen.height/6, Screen.width*1/2, Screen.height*2/3+30);
		_soundRect = new Rect ( 10, 60, Screen.width/2-20, Screen.height/10);
		// Rects drawn inside MenuWindow are relative to the window's corner; label heights use
		// integer division, so at screen height 768, 768/10 is 76 and 24 pixels remain.
		_soundTextRect = new Rect (10,80, Screen.width/2-20, 100-Screen.height/10);
		
		_musicRect = new Rect (10, 160, Screen.width/2-20, Screen.height/10);
		_musicTextRect = new Rect (10, 180, Screen.width/2-20, 100-Screen.height/10);
		
		_backRect = new Rect(Screen.width/100, Screen.height/100, Screen.width/8, Screen.height/8);
		
		soundVolume = 1;
		musicVolume = 1;
	}
	
	void Update () {
	
	}
	
	void OnGUI () {
		
		GUI.skin = mySkin;
		
		//back button
		if (GUI.Button(_backRect, "Back")) {
			
			Application.LoadLevel("Menu_main");
			
		}
		
		// Storing the returned rect keeps the window where the user dragged it.
		_menuWindowRect = GUI.Window(MENU_WINDOW_ID, _menuWindowRect, MenuWindow, "Options");
		
	}
	
	void MenuWindow (int id) {
		
		soundVolume = GUI.HorizontalSlider (_soundRect, soundVolume, 0f, 1f);
		
		//place label below the slide bar
		GUI.Label (_soundTextRect, "Sound", myStyle);
		
		musicVolume = GUI.HorizontalSlider (_musicRect, musicVolume, 0f, 1f);
		
		//place label below the slide bar
		GUI.Label (_musicTextRect, "Music", myStyle);
	
	}
	
	
	
	
}
