using UnityEngine;

/// <summary>
/// In-level overlay: inventory counters, pause menu with back and restart, continue or restart
/// after the goal, and the power-up meter.
/// </summary>
public class GUIInGame : MonoBehaviour {

	public GUISkin customSkin;
	public GUIStyle myStyle;

	//public bool earthquakeHide is used to hide gui during earthquake scene
	public bool earthquake;

	//counter icon size is based upon iPad aspect ratio, changes in other devices
	float counterIconSize;

	//buttons resize based upon iPad aspect ratio
	float buttonSize;
	
	//color declaration
	Color normalColor = Color.white;
	/// <summary>
	/// Fully transparent white.
	/// </summary>
	Color invisiColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);

	//Two sound clips (buttons)
 	public AudioClip resetSound;
 	public AudioClip continueSound;

 	private AudioClip _resetSound;
 	private AudioClip _continueSound;
	
	//goal reference to retrieve the goal status
	private Goal goalRef;
	//NewInventory
	private NewInventory inv;
	/// <summary>
	/// Reused every frame as scratch space for each counter's screen position.
	/// </summary>
	private Vector3 screenPos;
	
	//control parameters for visual effect
	float y;
	/// <summary>
	/// y1 sits a tenth of a button below y, which centres the smaller option buttons on the larger
	/// pause button.
	/// </summary>
	float y1;
	float x0;
	float x1;
	float x2;
	float x3;
	private bool showOptions;
	private bool showPauseOptions;

	private float scrollingSpeed = 5f;

	//Gui button Rect
	private Rect _pauseRect;
	private Rect _continueRect;

	//power up indication meter
	private Rect _meterRect;
	private float meterHeight;

	//texture for icons
	Texture backTex;
	Texture restartTex;
	Texture optionsTex;
	Texture continueTex;
	Texture[] pauseTex;
	Texture[] counterTex;

	//pause flag for level pausing
	//	0		GameObjects are actively running
	//	1		GameObjects are paused
	uint pauseFlag;

	//color for back ground in the power up indication meter
	Texture2D backgroundColor;
	Texture2D charingBox;
	Texture2D charingMeter;
	
	/// <summary>
	/// Time.timeScale is reset because a restart or level change made while paused would otherwise
	/// keep the scene frozen.
	/// </summary>
	void Start () {
		counterIconSize = Screen.width/30;
		buttonSize = Screen.height/12;
		//reset
		Time.timeScale = 1;
		
		//find the inventory
		if (GameObject.Find ("NewInventory") != null) {
			inv = GameObject.Find("NewInventory").GetComponent<NewInventory>();
		}

		MusicManager mmRef = GameObject.Find ("Options").GetComponent<MusicManager> ();

		// Registers this audio source with the music manager so its sound settings apply here; the
		// list is cleared before the next level loads.
		mmRef.sfx.Add (gameObject.GetComponent<AudioSource> ());
		
		//setup the sound for each button
		_resetSound = resetSound;
		_continueSound = continueSound;

		
		if (GameObject.Find ("Goal") != null){
			goalRef = GameObject.Find ("Goal").GetComponent<Goal> ();
		}
		else {
			Debug.LogWarning ("GUIInGame : No goal can be found.");
		}

		//earthquake scene, using parameter to control visiblitiy
		earthquake = false;
		
		//setup pause flag, by default, is false
		pauseFlag = 0;
		
		//setup the pause texture
		pauseTex = new Texture[2];

		//setup texture for restart button
		restartTex = Resources.Load ("Buttons/restart") as Texture;

		//setup texture for back
		backTex = Resources.Load ("Buttons/back") as Texture;

		//setup continue button
		continueTex = Resources.Load ("Buttons/next") as Texture;
		
		//setup pause button
		pauseTex [0] = Resources.Load ("Buttons/pause") as Texture;

		//setup resume button
		pauseTex [1] = Resources.Load ("Buttons/start") as Texture;
		

		//setup texture set for counter
		counterTex = new Texture [8];

		//backgroung
		counterTex [0] = Resources.Load ("Buttons/inventory_counter") as Texture;


		//balcks in inventory
		for (uint i=1; i<8; i++) {
			// counterTex[n] shows a count of n for n from 1 to 7, so counts from 0 to 7 can be
			// drawn.
			counterTex [i] = Resources.Load ("Buttons/counter"+i) as Texture;
		}
		
		//setup texture for background
		backgroundColor = Resources.Load("Textures/bgColor") as Texture2D;

		//setup chaeging box texture
		charingBox = Resources.Load("Textures/chargingbox") as Texture2D;
		
		//setup chaging meter texture
		charingMeter = Resources.Load("Textures/chargingMeter") as Texture2D;
	

		//setup rect
		y = Screen.height - buttonSize*1.1f;
		y1 = y +buttonSize*.1f;

		x0 = 0;
		x1 = x0;
		x2 = x1;
		x3 = x2;

		//pause button
		_pauseRect = new Rect (0, y , buttonSize*1.1f, buttonSize*1.1f);

		//button in goal power up
		_continueRect = new Rect (Screen.width/2 - Screen.height/12, Screen.height/2 - Screen.height/12, Screen.height/6, Screen.height/6);

		// The meter starts at zero height and grows through AnimatePowerUpMeter.
		_meterRect = new Rect (Screen.width/50, Screen.height/4, Screen.width/20, 0);
		
	}


	void Update () {
	
	}

	
	
	void OnGUI()
	{
		GUI.skin = customSkin;
		
		if (!earthquake) {
		//Display the counter icons
			DisplayCounter();
		}

		if (pauseFlag==1) {
		
			//Adjust the depth of the rest of GUI components, 
			//so they won't be affected when black screen overlay is shown
			GUI.depth = 1;
			
			// A full-screen empty box darkens the scene while paused.
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
			
		}
		
		//Display the pause button
		PauseButton ();

		//Display the pause options
		DisplayPauseOptions (showPauseOptions);
		
		//If goal is reached
		DisplayContinue ();
		
		//If goal is failed
		DisplayRestart ();
	
	
		//Just in case there is no goal, power up meter will not be displayed
		if (goalRef != null) {
			
			//Power up meter si displayed
			DisplayPowerUpMeter ();
	
		}

		

	}
	
	private void PauseButton ()
	{
	
		// pauseFlag, which is only ever 0 or 1, indexes the icon: 0 shows the pause icon and 1
		// shows the resume icon.
		if (GUI.Button (_pauseRect, pauseTex[pauseFlag])) {
			
			showPauseOptions = !showPauseOptions;
		
		
			if (pauseFlag == 0) {
				//display reset and back button...
				
				OnPauseGame ();
			}
			else if (pauseFlag == 1) {			
				
				OnResumeGame ();
				
			}
			
			// Toggles 0 to 1 to 0, so it matches the state that OnPauseGame or OnResumeGame has
			// just set.
			pauseFlag = ++pauseFlag%2;
		}
		
		
	}
	
	private void DisplayPauseOptions (bool displayPause)
	{
		


		if (displayPause) {
			
			//increasing visibility
			
			if (x1 < x0+buttonSize*1.1f+buttonSize*1.0f) {
				x1+=scrollingSpeed;
			}
			
			// The restart button starts moving only after the back button has passed the pause
			// button's width.
			if (x1 > (x0+buttonSize*1.1f) && (x2 < x1+(-buttonSize*1.0f))) {
				x2+=scrollingSpeed;
			}
						
			//back button
			if (GUI.Button (new Rect (x1, y1, buttonSize, buttonSize), backTex)) {
				BackToLevelMenu ();


			}
		
			//restart
			if (GUI.Button (new Rect (x2, y1, buttonSize, buttonSize), restartTex)) {
			
				print ("restart screen shot");

				ScreenShotPNG("Restart");
				
				GameObject.Find ("Options").GetComponent<MusicManager> ().sfx.Clear ();
				Application.LoadLevel (Application.loadedLevelName);
				
			}
			
		} else {
		
			//decreasing visibility

			if (x1 > x0) {
				
				// While hiding, the buttons are still drawn as they slide back, but clicks are
				// ignored.
				x1-=scrollingSpeed;
				GUI.Button (new Rect (x1, y1, buttonSize, buttonSize), backTex);
		
			}
			if (x2 > x0) {
				x2-=scrollingSpeed;
				GUI.Button (new Rect (x2, y1, buttonSize, buttonSize), restartTex);
		
			}
		
		}
	}
	
	
	/// <summary>
	/// One counter icon per inventory slot, drawn above the slot's spawn point; a count above 7
	/// would fall outside counterTex.
	/// </summary>
	private void DisplayCounter(){
		
		if (inv==null) {
			return;
		}
		
			//2. Display the counter (adaptive)
			for (uint i=0; i<inv.numberOfItems.GetLength(0); i++) {
			
			//3. converting world position into gui position, then place the counter
			screenPos = (Camera.main.WorldToScreenPoint (inv.spawnPositions[i]));
			//counterSize useS screen dimension as gui size is not proportional to screen size
			GUI.Label (new Rect (screenPos.x-counterIconSize/2.0f, Screen.height/9, counterIconSize, counterIconSize), counterTex [inv.numberOfItems [i]], myStyle);
			}
	}
	
	private void DisplayContinue () {
		 
		//if goal is reached
		if(goalRef!=null && goalRef.GetGoalStatus()==1){
			//disable drag script
			GameObject.Find("World").GetComponent<Drag>().enabled = false;
			if (GUI.Button (_continueRect, continueTex)) {
				
				audio.clip = _continueSound;
				audio.Play();
				
				// On the last scene in the build, continue does nothing.
				if (Application.loadedLevel + 1 >= Application.levelCount) {
					
					return;
				}
			
					if (LogData.flag) {
						LogData.Instance.EndLevelInGame ();
					}
				
					MusicManager mmRef = GameObject.Find ("Options").GetComponent<MusicManager> ();
				
					// The sfx list is cleared before loading because its audio sources are
					// destroyed with this scene.
					mmRef.sfx.Clear ();
			
					Application.LoadLevel (Application.loadedLevel + 1);
								
			}
		} 
	}
	
	private void DisplayRestart () {
		//1. when the scorpion hit the ground (restart the level)
		if(goalRef!=null && goalRef.GetGoalStatus()==2){
			
			//disable drag script
			GameObject.Find("World").GetComponent<Drag>().enabled = false;
			
			if (GUI.Button (_continueRect, restartTex)) {
				
				audio.clip = _resetSound;
				audio.Play();

				//data logging here
				if (LogData.flag) {
					LogData.Instance.ResetInGame ();
				}

				// Reloading the current scene resets the whole level state.
				GameObject.Find ("Options").GetComponent<MusicManager> ().sfx.Clear ();
				Application.LoadLevel (Application.loadedLevel);
			}
		}
	}

	private void OnPauseGame () {
		//Pause the game
		Time.timeScale=0;
		
		
		if (GameObject.Find ("World").GetComponent<Drag> () != null) {
			GameObject.Find ("World").GetComponent<Drag> ().enabled = false;
			
		} 

	}
	
	private void OnResumeGame (){
		
		Time.timeScale=1;
		
		
		if (GameObject.Find ("World").GetComponent<Drag> () != null) {
			GameObject.Find ("World").GetComponent<Drag> ().enabled = true;
		} 
		
	}
	
	private void BackToLevelMenu () {
		
		SequenceLoader op = GameObject.Find ("Options").GetComponent<SequenceLoader> ();
		GameObject.Find ("Options").GetComponent<MusicManager> ().sfx.Clear ();
		Application.LoadLevel(op.GetThisTier(Application.loadedLevelName));
		
	}

	/// <summary>
	/// Draws the meter upside down around its centre so the bar fills from the bottom, then turns
	/// back before drawing the frame box.
	/// </summary>
	private void DisplayPowerUpMeter () {
		
		//Adjust background box
		GUI.Box (new Rect(_meterRect.x-4, _meterRect.y-7, _meterRect.width+10, Screen.height/6.0f+20), string.Empty, GUI.skin.customStyles[2]);

		
		Vector2 pivot = new Vector2 (_meterRect.x + _meterRect.width / 2,_meterRect.y + Screen.height / 12);
		
		//Rotate GUI by 180 degree because that is how 9Plate indicates charging
		GUIUtility.RotateAroundPivot (180, pivot);
		
		//supports alpha change
		if (GUI.skin.customStyles.Length > 0) {
			GUI.skin.customStyles [0].normal.background = backgroundColor;
		}
		
		
		//transparent image for earthquake use
		GUI.Box (_meterRect, backgroundColor, GUI.skin.customStyles [0]);
		
		//Rotate GUI back before placing the box GUI...
		GUIUtility.RotateAroundPivot (180, pivot);
		
		//Box gui
		GUI.Box (new Rect(_meterRect.x-3, _meterRect.y-7, _meterRect.width+10, Screen.height/6.0f+20), string.Empty, GUI.skin.customStyles [1]);
		
	}
	
	public void AnimatePowerUpMeter (float time) {

		// Once the meter is over full height, further calls leave it unchanged.
		if (meterHeight > Screen.height/6.0f) {
			return;
		}

		// The bar grows by an amount per frame that fills the full height, Screen.height/6, over
		// time seconds; for example, with a height of 120, time of 2 and deltaTime of 0.02, it
		// grows 1.2 per frame.
		float frames = Screen.height/6.0f/(time/Time.deltaTime);
		//animating the bar
		meterHeight+=frames;				
		_meterRect = new Rect (_meterRect.x, _meterRect.y, _meterRect.width, meterHeight);
	}
	
	public void ResetPowerUpMeter () {
		_meterRect = new Rect (_meterRect.x, _meterRect.y, _meterRect.width, 0);
		meterHeight = 0;

	}

	public void SaveToXml (){
		//unlock the current level through the sequence loader
		SequenceLoader op = GameObject.Find ("Options").GetComponent<SequenceLoader> ();
		op.UnlockLevel (Application.loadedLevelName);


	}
	
	public void ScreenShotPNG(string name) {
	
		Application.CaptureScreenshot(name + ".png");

	}
	
}
