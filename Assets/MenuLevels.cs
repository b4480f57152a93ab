using UnityEngine;

/// <summary>
/// Tier level grid: up to 3 rows of 4, unlocked up to atLevel, with locked levels drawn under a
/// lock icon.
/// </summary>
public class MenuLevels : MonoBehaviour {

	public GUISkin customSkin;
	public GUIStyle lockLabelBack;
	public GUIStyle lockLabelFront;
	public string tierScene;
	
	private float offsetX;
	private float offsetY;

	// Sizes
	private float buttonSize;
	private float levelButtonSize;
	
	//control parameters for visual effect
	private float scrollingSpeed = 300f;

	//GUI rects
	private Rect _menuWindowRect;
	private Rect _backRect;

	//Texture declaration
	Texture backTex;
	Texture lockTex;
	Texture[] buttonTex;
	
	//varible to pass in
	string[] levelOrder;
	
	//unlocked flag
	int availableLevel;


	void Start () {
		buttonSize = Screen.height/12;
		levelButtonSize = Screen.height/6;

		//get the level order from option

		SequenceLoader op = GameObject.Find ("Options").GetComponent<SequenceLoader> ();


		levelOrder = op.getLevelOrder (tierScene);


		availableLevel = op.atLevel;

		print (availableLevel);

		// Spreads four buttons across the group's width with three gaps, and three rows down its
		// height with two gaps.
		offsetX = (Screen.width*2/3-levelButtonSize*4.0f)/3.0f;
		offsetY = (Screen.height*2/3-levelButtonSize*3.0f)/2.0f;

		//back button
		_backRect = new Rect (0, Screen.height-buttonSize*1.1f, buttonSize*1.1f, buttonSize*1.1f);	
		
		print (levelOrder.Length);
	
		
		//initialize image array for buttons
		buttonTex = new Texture[levelOrder.Length];
			
		//load level buttons, depending on the actual level included in version
		for (uint i=0; i<levelOrder.Length; i++) {
				// The button textures are numbered from level1, so index i uses texture i+1.
				buttonTex [i] = Resources.Load ("Buttons/level" + (i+1)) as Texture;
		}
	
		//initialize back button
		backTex = Resources.Load ("Buttons/back") as Texture;
		lockTex = Resources.Load ("Buttons/lock") as Texture;
		

	}
	
	void Update () {
	
	}
	
	void OnGUI () {
		
		//find defined GUI skin
		GUI.skin = customSkin;

		
		LevelButton ();
		
		BackButton ();

	}
	
	void BackButton () {
		
		if (GUI.Button (_backRect, backTex)) {
			Application.LoadLevel ("Menu_tiers");
		}
	
	}
	
	void LevelButton () {
		//start at level 1
		uint levelIndex=1;
		
		bool breakFlag = false;
		//Assume square => height = width

		GUI.BeginGroup (new Rect ((Screen.width/2-Screen.width/3), (Screen.height/2-Screen.height/3), (Screen.width*2/3), (Screen.height*2/3)));
		
		for (uint j=0; j<3; j++) {			
			for (uint i=0; i<4; i++) {
				// atLevel counts the unlocked levels from 1, so levels with an index of
				// availableLevel or less can be clicked.
				if (levelIndex <= availableLevel) {
				 	if(GUI.Button (new Rect(0+(levelButtonSize+offsetX)*i, 0 +(levelButtonSize+offsetY)*j, levelButtonSize, levelButtonSize), buttonTex[levelIndex-1])) {
						Application.LoadLevel (levelOrder[levelIndex-1]);
						
					}

				 }
				
				else {
					//lock it
					GUI.Label (new Rect(0+(levelButtonSize+offsetX)*i, 0 +(levelButtonSize+offsetY)*j, levelButtonSize, levelButtonSize), buttonTex[levelIndex-1], lockLabelBack);
					GUI.Label(new Rect(0+(levelButtonSize+offsetX)*i, 0 +(levelButtonSize+offsetY)*j, levelButtonSize, levelButtonSize), lockTex, lockLabelFront);

			  }	
			  		  
			  //when there is no enough levels to complete the 3x4 gird, it will terminakte naturally without showing empty button
			  if (levelIndex < levelOrder.Length) {
					levelIndex++;
				}
				
				else {
					breakFlag = true;
					break;
				}		
			}
			
			//break from the loop
			if (breakFlag) break;
			
		}
		
		GUI.EndGroup ();
	}
		

}
