using UnityEngine;

public class Ending : MonoBehaviour {
	public GUISkin endingSkin;
	private Texture2D endingMovie;
	/// <summary>
	/// Screen size is read when the component starts, so later resolution changes are not
	/// followed.
	/// </summary>
	private Rect movieTextRect;
	private Rect _backRect;
	/// <summary>
	/// Integer division: at 720 px height this is 60.
	/// </summary>
	private float buttonSize;
	
	private Texture backTex;
	
	public AudioClip sound;
	public float soundVolume = 2f;
	
	// Use this for initialization
	void Start () {
		movieTextRect = new Rect(0, 0, Screen.width, Screen.height);
		buttonSize = Screen.height/12;
		// Square button 1.1 x buttonSize wide in the bottom-left corner.
		_backRect = new Rect(0, Screen.height- buttonSize*1.1f, buttonSize*1.1f, buttonSize*1.1f);
		backTex = (Texture)Resources.Load("Buttons/back");
		
		
	}
	
	void OnGUI(){
		GUI.skin = endingSkin ;
		
		BackButton();
		
	}
	
	void BackButton(){
		if(GUI.Button(_backRect, backTex)){
      		Application.LoadLevel("Menu_main");
      	}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
