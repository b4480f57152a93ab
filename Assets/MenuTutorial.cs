/*
 * Shows a Tutorial label in a centred panel area and a Back button that returns to Menu_main; both
 * rects are computed once in Start from the screen size.
 */
using UnityEngine;

public class MenuTutorial : MonoBehaviour {
	
	private const int MENU_WINDOW_ID = 0;
	public GUISkin mySkin;
	
	private Rect _menuWindowRect;
	
	private Rect _backRect;
	
	void Start () {
		
		_menuWindowRect = new Rect(Screen.width/4, Screen.height/6, Screen.width*1/2, Screen.height*2/3+30);
		
		_backRect = new Rect(Screen.width/100, Screen.height/100, Screen.width/8, Screen.height/8);
	}
	
	void Update () {
		
	}
	
	void OnGUI () {
		
		GUI.skin = mySkin;
		
		//back button
		if (GUI.Button(_backRect, "Back")) {
			
			Application.LoadLevel("Menu_main");
			
		}
		GUI.Label(_menuWindowRect, "Tutorial");
		
	}
	
}
