/*
 * Keeps one persistent logging object that opens a session with the ActiveLearning service and,
 * when the static flag is on, writes level start, end and restart events to it. Menus set flag and
 * studentID before first reading Instance, and the object that Instance creates connects in Awake.
 * The object survives scene loads, so OnLevelWasLoaded logs a start for each later level, and
 * quitting ends the session when flag is on. LoginDataSwitch copies the same flag to the block and
 * World components that record their own data.
 */
using UnityEngine;
using ActiveLearning;


public class LogData : MonoBehaviour {
	private static LogData instance;	
	public static int studentID = 1;
	public static string serviceUrl = "http://test.example/ActiveLearning/LoggingService.svc";
	private GameObject[] loginBlocks;
		
	public static bool flag = false;
	

	/// <summary>
	/// Connecting in Awake, which Unity calls once when the component is added, means a session
	/// starts once for each instance, including the first access to Instance.
	/// </summary>
	void Awake() {
		Debug.Log("Here new LogData");
		ConnectServer();
	}

	public void NewStart() {
	}

	public static LogData Instance {

		get {
			if(instance==null) {
				print("new game object log data");
				// Creating the object through Instance is the only path that runs Awake, so
				// ConnectServer runs once per instance.
				instance = new GameObject("LogData").AddComponent<LogData>();
				// Passing the component keeps its whole GameObject across LoadLevel, which
				// OnLevelWasLoaded relies on to keep firing in later scenes.
				DontDestroyOnLoad(instance);
			}
			return instance;
		}
		
	}
	
	private void OnApplicationQuit() {
		if (flag){
			ActiveLearning.Logger.Instance.EndSession ();
		}
	}

	private void OnLevelWasLoaded(int level) {

		Debug.Log("new level here" + level);

		// Only scene indices above 5 get a start event: index 6 logs its scene name, index 5 logs
		// nothing.
		if (level > 5) {
		
			
			StartLevelInGame(Application.loadedLevelName);
			

		}
		
	}

	public void ConnectServer() {

		Debug.Log("Connect server~~~~~~~~~~~~~~~~~");
		ActiveLearning.Logger.Instance.Connect(serviceUrl);
		ActiveLearning.Logger.Instance.StartSession (studentID);
		
	}

	void DisconnectServer() {
	
		ActiveLearning.Logger.Instance.EndSession ();

	}

	public void EndLevelInGame() {

		if (LogData.flag) {
		// Tier times are whole seconds since startup, truncated, so 12.7 s is written as 12.
		ActiveLearning.Logger.Instance.Write (new EndTier ((int)Time.time));
		ActiveLearning.Logger.Instance.Write (new EndLevel (Application.loadedLevelName));		
		}
		
	}

	public void StartLevelInGame(string levelName) {


		if (LogData.flag) {

		ActiveLearning.Logger.Instance.Write (new StartLevel (levelName));
		ActiveLearning.Logger.Instance.Write (new StartTier ((int)Time.time));
		}
	}

	public void ResetInGame() {

		if (LogData.flag) {
			ActiveLearning.Logger.Instance.Write (new RestartLevel ());
		}

	}

	public void LoginDataSwitch() {

 		 // Each object tagged Blocks must carry a BlockCollision, and the scene must contain
 		 // World, because both lookups below are used directly.
 		 loginBlocks = GameObject.FindGameObjectsWithTag("Blocks");

		print (loginBlocks.Length);

		if (flag) {

			Debug.Log ("Data login ON");

			for (int i = 0; i < loginBlocks.Length; i++) {
				print ("login blocks true");
				loginBlocks[i].GetComponent<BlockCollision>().DataCollection = true;
		
			}

		if (GameObject.Find ("World").GetComponent<Drag> () != null) {
				GameObject.Find ("World").GetComponent<Drag> ().DataCollection = true;
			}
			
			if (GameObject.Find ("World").GetComponent<CenterOfMassInGame> () != null) {
				GameObject.Find ("World").GetComponent<CenterOfMassInGame> ().DataCollection = true;
			}
			
			if (GameObject.Find ("World").GetComponent<TowerSelect> () != null) {
				GameObject.Find ("World").GetComponent<TowerSelect> ().DataCollection = true;
			}

		} else {
			Debug.Log ("Data login OFF");

			for (int i = 0; i < loginBlocks.Length; i++) {

				loginBlocks[i].GetComponent<BlockCollision>().DataCollection = false;
				
			}
			
			if (GameObject.Find ("World").GetComponent<Drag> () != null) {
				GameObject.Find ("World").GetComponent<Drag> ().DataCollection = false;
			}
			
			if (GameObject.Find ("World").GetComponent<CenterOfMassInGame> () != null) {
				GameObject.Find ("World").GetComponent<CenterOfMassInGame> ().DataCollection = false;
			}
			
			if (GameObject.Find ("World").GetComponent<TowerSelect> () != null) {
				GameObject.Find ("World").GetComponent<TowerSelect> ().DataCollection = false;
			}
			

		
		}

	}

}
