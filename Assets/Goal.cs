using UnityEngine;

public class Goal : MonoBehaviour {

	//0 to play 
	//1 to win
	//2 to lose
	private int reachGoal = GOALSTATUS.WORLDSTART;
	
	public Texture texture;

    private GUIInGame gui;

	// Use this for initialization
	void Start () {
        gui = GameObject.Find("GUIInGame").GetComponent<GUIInGame>();

	}
	
	/// <summary>
	/// Win stores a "Win" screenshot and saves XML; lose stores only a "Lost" screenshot. Other
	/// values just change the status.
	/// </summary>
	public void SetGoal(int goalStatus){
		reachGoal = goalStatus;

		// WIN
		if (goalStatus == 1) {
			gui.ScreenShotPNG ("Win");
            gui.SaveToXml();
		}

		// LOSE
		if (goalStatus == 2) {
			gui.ScreenShotPNG ("Lost");
		}
	}
	
	public int GetGoalStatus(){
		return reachGoal;
	}
	
	public void PlayReachGoalEffect(){
		
	}
}
