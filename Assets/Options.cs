/*
 * Draws an options button and a help button in the lower-right corner, slides sound and music
 * toggles out from behind them while options are open, and grows a paged help window from the
 * bottom-right. Awake keeps the object across scene loads and writes starting PlayerPrefs. Start
 * derives the layout from the screen size and loads textures from Resources. Each OnGUI call draws
 * the buttons and advances the slide animations by a fixed step. Muting goes through the sfx list
 * of the MusicManager on the same object.
 */
using UnityEngine;

public class Options : MonoBehaviour {

		public GUISkin customSkin;
		public bool showOptions;
		public bool showHelp;

		public bool onPause;
		public bool muteSFX;	//useful to control sound on/off

		Texture[] helpImage;

		Rect optionsRect;
		Rect helpRect;
		Rect helpWindow;
		Rect popHelp;

		Texture optionsTex;
		Texture helpTex;
		Texture xTex;
		Texture leftTex;
		Texture rightTex;
		Texture[] soundTex;
		Texture[] musicTex;

		uint soundFlag;
		uint musicFlag;

		/// <summary>
		/// Screen.height / 12 is integer division, taken when the component is created, so an 800
		/// px screen gives 66.
		/// </summary>
		float buttonSize = Screen.height / 12;
		float scrollingSpeed = 5f;

		/// <summary>
		/// y is the top of the button row and y1 the top of the toggles, a tenth of a button lower;
		/// x0 is the resting x the toggles hide at, and x1 and x2 are the sound and music toggles'
		/// current x.
		/// </summary>
		float y, y1, x0, x1, x2;
		float hx, hy;

		uint currentHelpImageIndex;

		MusicManager mManager;

		void Awake () {
				
				DontDestroyOnLoad ( this );
				SetPlayerData ();
		}

		// Use this for initialization
		void Start () {

				// Relative to canvas.
				y = Screen.height - buttonSize * 1.1f;
				y1 = y + buttonSize * 0.1f;

				x0 = x1 = x2 = Screen.width - buttonSize * 2f * 1.1f;

				showOptions = false;
				showHelp = false;

				// When closed, the help window's left edge is at (w+h)/2 and its top at the screen
				// bottom; when open it reaches (w-h)/2, 0, an h-wide square centred horizontally,
				// so at 1280×800 hx slides from 1040 to 240.
				hx = (Screen.width + Screen.height ) / 2;
				hy = Screen.height;

				optionsRect = new Rect ( x0, y, buttonSize*1.1f, buttonSize*1.1f );
				helpRect = new Rect ( x0 + buttonSize * 1.1f, y, buttonSize * 1.1f, buttonSize * 1.1f );

				optionsTex = Resources.Load ( "Buttons/options" )as Texture;
				helpTex = Resources.Load ( "Buttons/help" )as Texture;

				soundTex = new Texture[2];
				soundTex[0] = Resources.Load ( "Buttons/sound_OFF" )as Texture;
				soundTex[1] = Resources.Load ( "Buttons/sound" )as Texture;

				musicTex = new Texture[2];
				musicTex[0] = Resources.Load ( "Buttons/music_OFF" )as Texture;
				musicTex[1] = Resources.Load ( "Buttons/music" )as Texture;

				xTex = Resources.Load ( "Buttons/closeIcon" )as Texture;
				leftTex = Resources.Load ( "Buttons/leftArrow" )as Texture;
				rightTex = Resources.Load ( "Buttons/rightArrow" )as Texture;

				// A flag of 1 means on and picks the plain texture; 0 picks the _OFF texture.
				soundFlag = musicFlag = 1;
				muteSFX = false;

				mManager = GetComponent<MusicManager> ();

				currentHelpImageIndex = 1;

				helpImage = new Texture[ 4 ];
				if ( Application.platform == RuntimePlatform.Android )
						helpImage[ 0 ] = Resources.Load ( "Textures/help_1_tablet" )as Texture;	// has alpha
				else
						helpImage[ 0 ] = Resources.Load ( "Textures/help_1_pc" )as Texture;		
				for ( uint i = 1; i < 4; ++i )
						helpImage[ i ] = Resources.Load ( "Textures/help_" + (i+1) ) as Texture;

		}
	
		// Update is called once per frame
		void Update () {

				// This repeats every frame, so sources added to sfx after muting are silenced too.
				if ( muteSFX )
						foreach ( AudioSource a in mManager.sfx ) {
								print ( a.gameObject.name );
								a.volume = 0;
						}

		}



		void OnGUI () {

				// The pop-up blocks may have different GUI.depth settings with respect to
				// this options button (object). This makes sure that options button/window 
				// are always attached to 1 layer closer to the camera, i.e. Main Camera !

				// Huge problem caused by developing the options wording....
				// Clicks cannot be stopped propagating.............
				GUI.depth = 0;

				GUI.skin = customSkin;

				OptionButton ();
				DisplayOptions ( showOptions );

				PopHelpWindow ( showHelp );

		}

		void OptionButton () {

				if ( GUI.Button ( optionsRect, optionsTex ) )
						showOptions = !showOptions;

				if ( GUI.Button ( helpRect, helpTex ) )
						showHelp = !showHelp;
		}

		void DisplayOptions ( bool display ) {

				if ( display ) {

						// Can be more elegant if with LeTween.
						if ( x1 > x0 - buttonSize * 1.989f )
								x1 -= scrollingSpeed;
						// The music toggle starts moving only after the sound toggle is more than
						// one button left of x0, and it stops about one button to the right of it,
						// which staggers the two.
						if ( x1 < (x0 - buttonSize * 1) && x2 > x1 + buttonSize * 1 )
								x2 -= scrollingSpeed;

						if ( GUI.Button ( new Rect ( x1, y1, buttonSize, buttonSize ), soundTex[ soundFlag ] ) ) {
								PlaySound ( soundFlag );
								soundFlag = ( soundFlag + 1 ) % 2;
								print ( "Sound" );
						}

						if ( GUI.Button ( new Rect ( x2, y1, buttonSize, buttonSize ), musicTex[ musicFlag ] ) ) {
								PlayMusic ( musicFlag );
								musicFlag = ( musicFlag + 1 ) % 2;
						}

				} else {

						// Closing slides each toggle back by scrollingSpeed per OnGUI call and
						// draws it only while it moves; clicks on these draws do nothing, and once
						// a toggle is back at x0 it is not drawn at all.
						if ( x1 < x0 ) {
								x1 += scrollingSpeed;
								GUI.Button ( new Rect ( x1, y1, buttonSize, buttonSize ), soundTex[ soundFlag ] );
						}

						if ( x2 < x0 ) {
								x2 += scrollingSpeed;
								GUI.Button ( new Rect ( x2, y1, buttonSize, buttonSize ), musicTex[ musicFlag ] );
						}
				}

		}

		/// <summary>
		/// This reads soundFlag before the caller flips it: 1 (on) sets muteSFX for Update to
		/// enforce, and 0 clears it and sets every sfx source back to volume 1 once.
		/// </summary>
		void PlaySound ( uint flag ) {

				if ( soundFlag == 1 )
						muteSFX = true;
				else {
						muteSFX = false;
						foreach ( AudioSource a in mManager.sfx ) {
								print ( a.gameObject.name );
								a.volume = 1;
						}
				}

		}

		void PlayMusic ( uint flag ) {

				AudioSource bgMusic = GameObject.Find ( "BackgroundMusic" ).GetComponent<AudioSource> ();

				if ( flag == 1 )
						bgMusic.audio.Pause ();
				else
						bgMusic.audio.Play ();
				
		}

		void PopHelpWindow ( bool display ) {

				if ( display ) {

						// Each call steps the corner by Screen.height/25 (32 px at 800 high) until
						// it reaches the open position; the far corner stays fixed, so the window
						// grows.
						if ( hx > (Screen.width - Screen.height ) / 2 )
								hx -= Screen.height / 25;
						if ( hy > 0 )
								hy -= Screen.height / 25;

						popHelp = new Rect ( hx, hy,
                            ( Screen.width + Screen.height ) / 2 - hx, 
                            Screen.height - hy );

						helpWindow = GUI.Window ( 0, popHelp, helpFunction, string.Empty );

				} else {

						hx = Screen.width / 2 + Screen.height / 2;
						hy = Screen.height;
				}
		}

		void helpFunction ( int windowID ) {

				if ( GUI.Button ( new Rect ( Screen.height / 40,
                            Screen.height / 2 - buttonSize / 2,
                            buttonSize, buttonSize ), leftTex ) ) {

						if ( currentHelpImageIndex > 1 )
								--currentHelpImageIndex;
				}

				if ( GUI.Button ( new Rect ( Screen.height - Screen.height / 40 - buttonSize,
                            Screen.height / 2 - buttonSize / 2,
                            buttonSize, buttonSize ), rightTex ) ) {
						if ( currentHelpImageIndex < 4 ) 
								++currentHelpImageIndex;
				}

				if ( GUI.Button ( new Rect ( Screen.height - Screen.height / 8,
                            Screen.height / 4 - Screen.height / 15,
                            Screen.height / 20, Screen.height / 20 ), xTex ) ) {
						showHelp = false;
						currentHelpImageIndex = 1;
				}

				// The index is 1-based and the arrows keep it in 1..4, hence the minus one.
				GUI.Box ( new Rect ( 0, 0, Screen.height, Screen.height ), helpImage[ currentHelpImageIndex - 1 ] );
		}

		void SetPlayerData () {

				// These are rewritten on every Awake, replacing any stored Tier and Level.
				PlayerPrefs.SetInt ( "Tier", 4 );
				PlayerPrefs.SetInt ( "Level", 1 );
		}

}
