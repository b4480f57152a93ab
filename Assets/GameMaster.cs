/*
 * Runs the in-level buttons. Start finds the Goal and sizes the buttons as fractions of the
 * screen. Each GUI pass draws Restart and Back, and once the goal status is 1 it also turns off
 * dragging and shows Next Level.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {
	
	private Goal goalRef = null;
	
	public GUISkin mySkin;
	private string lname = "Level02";
	
	private Rect _backRect;
	private Rect _resetRect;
	private Rect _continueRect;

    public AudioClip resetSound;
    public AudioClip continueSound;
	// Use this for initialization
	void Start () {
		if(GameObject.Find("Goal") != null){
			goalRef = GameObject.Find("Goal").GetComponent<Goal>();
		}
		else{
			Debug.LogWarning("GameMaster : No goal can be found.");
		}
		// Each button is one twelfth of the screen wide and high and sits along the bottom edge.
		_backRect = new Rect(Screen.width*11/12,Screen.height*11/12, Screen.width/12, Screen.height/12);
		_resetRect = new Rect(Screen.width*10/12,Screen.height*11/12, Screen.width/12, Screen.height/12);
		_continueRect = new Rect(Screen.width*5/12, Screen.height*11/12, Screen.width/6, Screen.height/12);
	}
	
	void OnGUI(){
		GUI.skin = mySkin;
		
		if(goalRef !=null && goalRef.GetGoalStatus()==1){
			Debug.Log("Level Finished, disable drag");
			GameObject.Find("World").GetComponent<Drag>().enabled = false;
  
	        if(GUI.Button(_continueRect, "Next Level")){
	        		// On the last scene in the build order, Next Level does nothing.
	        		if(Application.loadedLevel+1 >= Application.levelCount)
	        			return;
	        		Application.LoadLevel(Application.loadedLevel+1);
	      	 }
		  
		}
		
		
		if(GUI.Button(_resetRect, "Restart")){
        	audio.Play();
			Reset();
      	}
      	
      	
      	if(GUI.Button(_backRect, "Back")){
			audio.Play();
      		Application.LoadLevel("Menu_levels");
      	}
		
	}
	
	public void Reset(){
		 // Restarting reloads the current scene, which resets every object in it.
		 Application.LoadLevel(Application.loadedLevelName );
	}
	
}
