/*
 * Runs a tutorial that plays three video clips with voice-overs in a GUI window, using tablet
 * assets on Android and PC assets everywhere else. Each Update advances a step counter in
 * TheTutorial. The drag clip plays first. The tutorial then waits until a block gathered at Start
 * carries the "Tower" tag. Next comes the checkpoint clip, and once CheckPointList reports every
 * checkpoint reached, the UFO clip plays. WaitAndDo and StartCountingTime share the wait and start
 * flags to pause the steps for two seconds. OnGUI draws the window and animates it between full
 * and shrunk size. It shrinks once the current clip has played through, and a click inside the
 * window toggles the size. Update runs before OnGUI in a frame, so movie is set before it is first
 * drawn.
 */
using System;
using UnityEngine;
using System.Collections;

public class Tutorial_PC_Tablet : MonoBehaviour {

    private Rect windowRect;
    private Rect movieTextRect;
    private float width;
    private float height;
    private float left;
    private float top;
    private float time = 0.2f;
    private bool startTimer = true;
    private bool windowSwitch = true;
    private float playOnceTimer;
    private Texture2D backgroundColor;
    private GUIStyle tutSyle = new GUIStyle();
    private bool box;
    private MovieTexture movie;
    /// <summary>
    /// Indices 0, 1 and 2 hold the drag, checkpoint and UFO clips, and the sounds array follows the
    /// same order.
    /// </summary>
    private MovieTexture[] movies = new MovieTexture[3];
    /// <summary>
    /// Steps run from 1 to 6. Step 6 is the end: no branch of TheTutorial matches it.
    /// </summary>
    private int step = 1;
    private AudioClip[] sounds = new AudioClip[3];
    private bool start;
    private bool wait;
    private float waitTime;
    private float countTime;
    private CheckPointList checkPointList;
    private GameObject[] blocks;
    private Drag drag;
    private Vector3 oldPos;

    public float soundVolume = 2.0f;
    public bool enableSound = true;

    #region Unity API functions

    // Use this for initialization
    private void Start () {
        // Example for a 1150×800 screen: x ≈ 104.5, y = 20, width 1000, height ≈ 666.7. The width,
        // height, left and top fields copy these values so that MinWindow and MaxWindow can
        // animate from them.
        windowRect = new Rect(Screen.width / 11f, Screen.height / 40f, Screen.width / 1.15f, Screen.height / 1.2f);
        movieTextRect = new Rect(20, 20, Screen.width / 1.15f - 55, Screen.height / 1.2f - 55);
        width = Screen.width / 1.15f;
        height = Screen.height / 1.2f;
        left = Screen.width / 11f;
        top = Screen.height / 40f;
        checkPointList = transform.FindChild("CheckPointList").GetComponent<CheckPointList>();

        if (Application.platform == RuntimePlatform.Android)
        {
            movies[0] = Resources.Load("TutorialAssets/tut01_drag_tablet") as MovieTexture;
            movies[1] = Resources.Load("TutorialAssets/tut02_chkpt_tablet") as MovieTexture;
            movies[2] = Resources.Load("TutorialAssets/tut03_ufo_tablet") as MovieTexture;
            sounds[0] = Resources.Load("Sounds/vo_tut01_drag_tablet") as AudioClip;
            sounds[1] = Resources.Load("Sounds/vo_tut02_chkpt") as AudioClip;
            sounds[2] = Resources.Load("Sounds/vo_tut03_ufo_tablet") as AudioClip;
        }
        else
        {
            movies[0] = Resources.Load("TutorialAssets/tut01_drag_pc") as MovieTexture;
            movies[1] = Resources.Load("TutorialAssets/tut02_chkpt_pc") as MovieTexture;
            movies[2] = Resources.Load("TutorialAssets/tut03_ufo_pc") as MovieTexture;
            sounds[0] = Resources.Load("Sounds/vo_tut01_drag_pc") as AudioClip;
            sounds[1] = Resources.Load("Sounds/vo_tut02_chkpt") as AudioClip;
            sounds[2] = Resources.Load("Sounds/vo_tut03_ufo_pc") as AudioClip;
        }

        backgroundColor = Resources.Load("TutorialAssets/tutorial_Window") as Texture2D;
        tutSyle.normal.background = backgroundColor;

        blocks = GameObject.FindGameObjectsWithTag("Blocks");
        drag = transform.FindChild("World").GetComponent<Drag>();
    }

    // Update is called once per frame
    private void Update () { 
        // Time since the current clip started. OnGUI compares it with movie.duration.
        if (startTimer) {
            playOnceTimer += Time.deltaTime;
        }
        UpdateMouseClickInWindow();
        TheTutorial();

        // start is set by WaitAndDo and stays true until waitTime has passed.
        if (start) {
            StartCountingTime();
        }
        
    }
    

    private void OnGUI () {
        GUI.Window(1, windowRect, WindowFunc, string.Empty, tutSyle);

        // After one full play of the clip, the window starts shrinking. Clearing startTimer makes
        // this fire only once per clip, until PlayNextVideo sets it again.
        if (playOnceTimer > movie.duration && startTimer) {
            startTimer = false;
            windowSwitch = false;
        }

        if (windowSwitch) {
            MaxWindow();
        }
        else {
            MinWindow();
        }
    }
    #endregion

    #region Tutorial functions
    
    private void ResetTimer() {
        startTimer = false;
    }

    private void TheTutorial()
    {
        // While a wait is running, no step advances.
        if (wait) {
            return;
        }


        // Drag tutorial
        if (step == 1)
        {
            PlayNextVideo(movies[0]);

            PlaySound(sounds[0]);

            step = 2;
        }
        
        if (step == 2)
        {
            for (int i = 0; i < blocks.Length; i++)
            {

                // The blocks array is gathered once at Start, so objects that exist only after
                // Start are never checked.
                if (blocks[i].tag == "Tower")
                {
                    step = 3;
                    // WaitAndDo always sets wait, so this return is always taken, and step 3 runs
                    // on a frame about two seconds later.
                    WaitAndDo(2f);
                    if (wait) {
                        return;
                    }
                    break;
                }
            }
        }

        // Check point tutorial
        if (step == 3)
        {
            // If every checkpoint is already reached, the checkpoint clip is skipped. The step
            // still moves to 4, where the same test moves it on to 5.
            checkPointList.CountReachingPoints();
            if (!checkPointList.reachAllCheckPoints) {
                PlayNextVideo(movies[1]);

                PlaySound(sounds[1]);
                step = 4;
            }
            else {
                step = 4;
            }
        }

        if (step == 4)
        {
            checkPointList.CountReachingPoints();
            if (checkPointList.reachAllCheckPoints) {
                step = 5;
                WaitAndDo(2f);
                if (wait) {
                    return;
                }
            }
        }
        
        // UFO tutorial
        if (step == 5)
        {
            PlayNextVideo(movies[2]);

            PlaySound(sounds[2]);
            step = 6;
        }
    }

    private void PlayNextVideo(MovieTexture movieText) {
        startTimer = true;

        // One growth increment happens now, and windowSwitch keeps OnGUI growing the window on
        // later calls.
        MaxWindow();
        windowSwitch = true;

        playOnceTimer = 0;

        // WindowFunc draws and plays whatever movie refers to, so this switches the displayed
        // clip.
        movie = movieText;
    }
    
    private void WaitAndDo(float time) {
        wait = true;
        start = true;
        countTime = 0;
        waitTime = time;
    }
    
    private void StartCountingTime() {
        // Example: with waitTime 2 at 60 fps, the wait ends after about 121 frames.
        countTime += Time.deltaTime;
        if (countTime > waitTime) {
            wait = false;
            start = false;
        }
        else {
            wait = true;
        }
    }

    private void MakeBox()
    {
        if (GUI.skin.customStyles.Length > 0)
        {
            GUI.skin.customStyles[0].normal.background = backgroundColor;
        }
        GUI.Box(windowRect, backgroundColor, GUI.skin.customStyles[0]);
    }

    private IEnumerator Flash(float waitTime) {
        box = true;
        yield return new WaitForSeconds(waitTime);
        
        box = false;
    }

    private void UpdateMouseClickInWindow() {
        Vector2 mousePos = Input.mousePosition;

        // Input.mousePosition counts y from the bottom of the screen, while GUI Rects count from
        // the top, so y is flipped before the Contains test.
        mousePos.y = Screen.height - Input.mousePosition.y; // <- here you mask the y value of the mouse position
        if (windowRect.Contains(mousePos) && Input.GetMouseButtonDown(0)) {
            windowSwitch = !windowSwitch;
        }
    }

    private void WindowFunc(int windowID) {
        GUI.DrawTexture(movieTextRect, movie);
        // The clip is started and set to loop every time the window is drawn.
        movie.Play();

        movie.loop = true;
    }
    
    private void MinWindow() {
        // Shrinking stops once both width and height are below 1/2.5 of the screen size.
        if (width < Screen.width / 2.5 && height < Screen.height / 2.5)
        {
            return;
        }

        // time / 0.01 is 20, so each call moves the size by a twentieth of full size. On a
        // 1150×800 screen, width drops by 50 and left rises by about 53.7. It takes 11 calls to
        // reach 450×300, below the 460×320 limit. The steps are counted per OnGUI call, not per
        // frame.
        float xAddWidth = Screen.width / 1.15f / (time / 0.01f);
        float xAddHeight = (Screen.height / 1.2f) / (time / 0.01f);
        float xAddLeft = (Screen.width - Screen.width / 15.0f) / (time / 0.01f);

        width -= xAddWidth;
        height -= xAddHeight;
        left += xAddLeft;
        windowRect = new Rect(left, top, width, height);
        movieTextRect = new Rect(15, 20, width - 30, height - 30);
    }

    private void MaxWindow() {
        // Mirrors MinWindow and stops once both width and height reach full size.
        if (width >= Screen.width / 1.15f && height >= Screen.height / 1.2f)
        {
            return;
        }

        // Uses the same increments as MinWindow in the opposite direction.
        float xAddWidth = Screen.width / 1.15f / (time / 0.01f);
        float xAddHeight = (Screen.height / 1.2f) / (time / 0.01f);
        float xAddLeft = (Screen.width - Screen.width / 15.0f) / (time / 0.01f);

        width += xAddWidth;
        height += xAddHeight;
        left -= xAddLeft;
        windowRect = new Rect(left, top, width, height);
        movieTextRect = new Rect(20, 20, width - 55, height - 55);
    }
    #endregion
    
    private void PlaySound(AudioClip sound) {
        if (sound && enableSound) {
            // The clip plays at the main camera's position at soundVolume. A clip that failed to
            // load tests false and is skipped.
            AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position, soundVolume);
        }
    }

    #region Unused functions
    // Play the first flybys
    private int cameraStep = 0;
    private float x;
    private float y;
    /// <summary>
    /// Moves the main camera through a series of views two seconds apart, using the same WaitAndDo
    /// pause, and ends by restoring oldPos with a size of 10.
    /// </summary>
    private void PlayIntro() {
        if (wait) {
            return;
        }
        // Each block sets the next cameraStep and then calls WaitAndDo, which sets wait, so at
        // most one block runs per call.
        if (cameraStep == 0) {
            cameraStep = 1;
            WaitAndDo(2f);
            if (wait) {
                return;
            }
        }
       
        if (cameraStep == 1) {
            print("step 1");
            
            Camera.main.orthographicSize = 5f;
            Camera.main.transform.position = new Vector3(6f, -3.3f, oldPos.z);
            cameraStep = 2;
            WaitAndDo(2f);
            if (wait) {
                return;
            }
        }

        if (cameraStep == 2) {
            print("step 2");
            Camera.main.orthographicSize = 8f;
            Camera.main.transform.position = new Vector3(2f, 0, oldPos.z);
            cameraStep = 3;
            WaitAndDo(2f);
            if (wait) {
                return;
            }
        }  
        if (cameraStep == 3) {
            Camera.main.orthographicSize = 8f;
            Camera.main.transform.position = new Vector3(-2.2f, 0, oldPos.z);
            cameraStep = 4;

            WaitAndDo(2f);
            if (wait) {
                return;
            }
        }

        if (cameraStep == 4) {
            Camera.main.orthographicSize = 5f;
            Camera.main.transform.position = new Vector3(-6.5f, -4.78f, oldPos.z);
            cameraStep = 5;

            WaitAndDo(2f);
            if (wait) {
                return;
            }
        }


        if (cameraStep == 5) {
            Camera.main.orthographicSize = 10f;
            Camera.main.transform.position = oldPos;
        }
    }

    #endregion
}
