/*
 * Draws the main menu: a start button into Intro_pc, a numeric student ID field, and a
 * data-collection toggle; on every GUI pass the ID and toggle are copied into LogData's statics.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class MenuMain : MonoBehaviour {

	private Rect _startRect;
	public GUISkin customSkin;
	Texture startTex;
	
	//animation vertical offset
	private float x;
	private float y0;
	private float y1;
	private float y2;
	private float y3;
	
	//button size
	private float buttonSize;


	private string username;
	
	private Rect _logginRect;
	
	private Rect _loginSwitchRect;
	private bool dataSwitch;

	void Start () {
		buttonSize = Screen.height/9;
	
		x = Screen.width - buttonSize;
		
		y0 = y1 = y2 = y3 = Screen.height- buttonSize;
		
		_startRect = new Rect (Screen.width/2-Screen.height/12, Screen.height/2-Screen.height/12, Screen.height/6, Screen.height/6);
		
		//initialize buttons texture
		startTex = Resources.Load ("Buttons/start") as Texture;
		
		//setup login box
		_logginRect = new Rect (Screen.width/2 - Screen.width/8, Screen.height/2 + Screen.height/6, Screen.width/4, Screen.height/24);
		username = "1";

		_loginSwitchRect = new Rect (Screen.width/2 - Screen.width/8, Screen.height/2 + Screen.height/4, Screen.width/4, Screen.height/24);
		dataSwitch = false;
	
	}
	
	void Update () {

	
	}
	
	void OnGUI () {

		GUI.skin = customSkin;
		
		StartButton ();

		LogginBox ();

		dataSwitch = GUI.Toggle(_loginSwitchRect, dataSwitch, "Data Collection");
		
		LoginSwitch (dataSwitch);
	}
	
	
	
	void StartButton () {
		if (GUI.Button (_startRect, startTex)) {
			
			//Load the first level
			Application.LoadLevel("Intro_pc");
		}
	}

	void LogginBox () {
		username = GUI.TextField (_logginRect, username, 8);
		// The field caps input at 8 characters, and anything but digits and spaces is stripped, so
		// "a1 2b" becomes "1 2".
		username = Regex.Replace (username, @"[^0-9 ]", "");
	}

	void LoginSwitch (bool data) {
	
		// Spaces are dropped before parsing, so "1 2" gives ID 12; an all-space entry fails to
		// parse and the previous ID stays. Eight digits always fit in an int.
		if (username!=string.Empty) {
				int parsedID;
				if (int.TryParse (username.Replace (" ", ""), out parsedID)) {
					LogData.studentID = parsedID;
				}
		}

		// This runs each OnGUI call, so the ID is already set when Instance first creates LogData
		// and starts its session.
		LogData.flag = data;
		if (data) {
			LogData.Instance.NewStart ();
		}


	}
}
