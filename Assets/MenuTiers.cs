/*
 * Draws the tier selection menu as four tall buttons in SequenceLoader's tier order, each loading
 * its named scene, with "0" entries shown locked, plus a Back button to Menu_main. Start loads the
 * order and sizes, and OnGUI draws tiers only once that is done.
 */
using UnityEngine;

public class MenuTiers : MonoBehaviour {

	public GUISkin customSkin;
	public GUIStyle tierStyle;

	private float offsetX;
	private float offsetY;

	// Sizes
	private float buttonSize;
	private float tierButtonWidth;
	private float tierButtonHeight;

	//GUI rects
	private Rect _backRect;
	//Texture declaration
	Texture backTex;
	Texture lockTex;
	public Texture [] tierTex;

	//flag for avaliable scene
	private string[] tierOrder;
	//flag for check
	bool orderLoaded;

	void Awake () {
	

	}

	void Start () {
		buttonSize = Screen.height/12;
		// Each tier is a sixth of the width and two thirds of the height; four of them in the
		// five-sixths group leave three gaps, e.g. (853 - 4*170)/3, about 57.7 px at width 1024.
		tierButtonWidth = Screen.width/6;
		tierButtonHeight = Screen.height*2/3;

		//get tier order

		SequenceLoader op = GameObject.Find("Options").GetComponent<SequenceLoader>();
		
		tierOrder = op.getTierOrder ();

		orderLoaded = true;
		
		//using fixed button width
		offsetX=(Screen.width*5/6-tierButtonWidth*4.0f)/3.0f;
		
		//back button
		_backRect = new Rect (0, Screen.height-buttonSize*1.1f, buttonSize*1.1f, buttonSize*1.1f);
		
		//initialize back button
		backTex = Resources.Load ("Buttons/back") as Texture;
		lockTex = Resources.Load ("Buttons/lock") as Texture;
		
		}
	
	void Update () {
	
	}
	
	void OnGUI () {
		
		//find defined GUI skin
		GUI.skin = customSkin;

		//button to load the scene
		

		if (orderLoaded) {
		TierButton ();
		}
		BackButton ();
		
	}
	
	void BackButton () {
		
		if (GUI.Button (_backRect, backTex)) {
			Application.LoadLevel ("Menu_main");
		}
		
	}
	
	void TierButton () {
	

		GUI.BeginGroup (new Rect (Screen.width/12, Screen.height/6, Screen.width*5/6, Screen.height*2/3));
		
		
	
		for (uint i=0; i<4; i++) {
		
		// tierOrder and tierTex need at least four entries, since the loop always indexes 0 to 3.
		if(!tierOrder[i].Equals("0")) {
		
			if (GUI.Button (new Rect(0.0f+(tierButtonWidth+offsetX)*i, 0, tierButtonWidth, tierButtonHeight), tierTex[i], tierStyle)) {
				    Application.LoadLevel (tierOrder[i]);
			
			}

		}
	
		else {
				//not loaded yet
			GUI.Label(new Rect(0.0f+(tierButtonWidth+offsetX)*i, 0, tierButtonWidth, tierButtonHeight), tierTex[i], tierStyle);
			// The lock's y is height/3 minus a quarter of the button height, which is height/6,
			// and its height is half the button, centring it: at 768, y 128 and size 256.
			GUI.Label(new Rect(0.0f+(tierButtonWidth+offsetX)*i, Screen.height/3-tierButtonHeight/4.0f, tierButtonWidth, tierButtonHeight/2.0f), lockTex);

			}
		
		}
		
		GUI.EndGroup ();
	}
	
}
