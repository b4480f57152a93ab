using UnityEngine;

/// <summary>
/// Charges the UFO while it rests in this trigger, then starts the earthquake test (shakeMode) or
/// wins outright.
/// </summary>
public class GoalTrigger : MonoBehaviour {
	
	private Goal goal;
	private Drag drag;
	private MyAnimationMrg animMrg;
	private CheckPointList checkPointlist;
	/// <summary>
	/// Counts UFO colliders inside, so touch stays true until the last one leaves.
	/// </summary>
	private int touchCount = 0;
	private bool touch= false;
	
	// Used in CASE shakeMode == true only
	private bool startShake = false;					// True when Earth starts shaking
    private float shakeTimer = 0.0f;
	
	private float timer = 0f;
	
	private GameObject ufo;
	
	public AudioClip sound;
	private AudioSource source;
	
	public float soundVolume = 2f;
	
	public bool charged = false;
	public bool shakeMode = true;						// True: Earth shakes, False: Only status of "goal" will change			

    private GUIInGame gui;

    // Use this for initialization
    void Start()
    {
        goal = GameObject.Find("Goal").GetComponent<Goal>();
        drag = GameObject.Find("World").GetComponent<Drag>();
        if (GameObject.Find("CheckPointList") != null)
        {
            checkPointlist = GameObject.Find("CheckPointList").GetComponent<CheckPointList>();
        }
        else
        {
            Debug.LogWarning("GoalTrigger : No check point list can be found in this level.");
        }
        animMrg = GameObject.Find("World").GetComponent<MyAnimationMrg>();
        AddSound();
        ufo = GameObject.Find("UFO");
        gui = GameObject.Find("GUIInGame").GetComponent<GUIInGame>();
    }
	
	// Update is called once per frame
	void Update () {

		// Stops once SetGoal leaves status 0, so win or loss is decided only once.
		if(startShake && goal.GetGoalStatus()==GOALSTATUS.WORLDSTART)
		{

			shakeTimer += Time.deltaTime;
			
			// Start animation (earth shaking) before 5 secs
			// Since Earth starts shaking by itself at the 5 secs
			if(shakeTimer<3 && checkPointlist != null)
			{
				foreach(Transform child in checkPointlist.transform) 
				{
				    if(child.GetComponent<CheckPointTrigger>().charged) 
				    {
				    	// Recalculate the position of the animation, since Earth is shaking
				    	child.GetComponent<CheckPointTrigger>().UpdateZipStartPosition();
				    }
				}
			}
			
			// Earth delays shaking 5 secs, due to prepare the animation and following fuctions
			if(shakeTimer>5)
			{
				
				// if the UFO is going to lose or win
				Quaternion ufoRotation = ufo.transform.rotation;
				Vector3 ufoRotationVec = ufoRotation.eulerAngles;
				// Euler z lies in 0..360, so this means tilted more than 45 degrees either way,
				// e.g. z = 90 loses and z = 350 does not.
				if(ufoRotationVec.z < 360-45 && ufoRotationVec.z > 45)
				{
					goal.SetGoal(2); // Lose
					animMrg.LosingAnim();
					return;
				}
				
				
				if(WinByDistance(transform.position))
				{
					goal.SetGoal(1);	
					animMrg.WinningAnim();
					PlaySound();
					if(checkPointlist != null)
					{
						{
							foreach(Transform child in checkPointlist.transform) 
						    {
						        if(child.GetComponent<CheckPointTrigger>().charged) 
						        {
						        	child.GetComponent<CheckPointTrigger>().UnchargeUFO();
						        }
						    }
						}
					}
				}
				else
				{
					goal.SetGoal(2); // Lose
					animMrg.LosingAnim();
				}
			}
		}
	}
	
	void OnTriggerStay(Collider obj){
		
		if(startShake)
		{
			// Once shaking has begun, charging never restarts.
			timer = 0f;
			return;
		}
			
		// Do nothing while the blocks are dragged
		if(drag.isDragging == true)
		{
			timer = 0f;
			return;
		}
		
		// Only UFO can trigger
		if (obj.tag!= "UFO")
			return;
			
		touch = true;
		
		if(obj.gameObject.GetComponent<UFOCollision>() != null && obj.gameObject.GetComponent<UFOCollision>().overlap == false)
		{
			timer = 0f;
			return;
		}
		
		// If the UFO is turning over, it will not charge the upcoming system (for the result will be determined randomly)
		// Also, the battery status cannot be cleared
		// It only clears when the UFO is inside the vertical edge it
		// Unchargeable due to the tilt angle of the UFO
		Quaternion ufoRotation = obj.transform.rotation;
		Vector3 ufoRotationVec = ufoRotation.eulerAngles;
		// Same 45-degree tilt band as the loss check in Update; a tilted UFO restarts the charge
		// count.
		if (ufoRotationVec.z > 45 && ufoRotationVec.z < 315) {
			Debug.Log("UFO wrong angle " + obj.transform.rotation.eulerAngles.z);
			timer = 0f;
			return;
		}

		if(goal.GetGoalStatus()==GOALSTATUS.WORLDSTART && !charged)
		{
			// Runs only on the first frame of a charge, since timer is then still exactly zero.
			if(timer == 0f)
			{
				animMrg.UFOChargingAnim();
				if ( checkPointlist !=null)
				{
					checkPointlist.CountReachingPoints();
					
					foreach(Transform child in checkPointlist.transform) 
				    {
				        if(child.GetComponent<CheckPointTrigger>().charged) 
				        {
				        	child.GetComponent<CheckPointTrigger>().ChargeUFO();
				        }
				    }
				}
			}
			timer += Time.deltaTime;
		}
		
		
		// Shake mode needs over 2 s of charging; with unfinished checkpoints the count starts
		// again.
		if(timer >2f && shakeMode == true)
					
		{
			if ( checkPointlist !=null)
			{
				checkPointlist.CountReachingPoints();
				if(checkPointlist.reachAllCheckPoints==false)
				{
					timer = 0f;
					return;
				}
			}
			
			timer = 0f;
			charged = true;
			
			Earthquake();
		}
		
		// Without shake mode, over 3 s of charging wins straight away.
		if(timer >3f && shakeMode == false)
		{
			if ( checkPointlist !=null)
			{
				checkPointlist.CountReachingPoints();
				
				if(checkPointlist.reachAllCheckPoints==false)
				{
					timer = 0f;
					return;
				}
			}
			
			timer = 0f;
			charged = true;
			
			goal.SetGoal(1);
			animMrg.WinningAnim();
			PlaySound();
			if ( checkPointlist !=null &&  checkPointlist.reachAllCheckPoints==true)
			{
				foreach(Transform child in checkPointlist.transform) 
			    {
			        if(child.GetComponent<CheckPointTrigger>().charged) 
			        {
			        	child.GetComponent<CheckPointTrigger>().UnchargeUFO();
			        }
			    }
			}
		}
		
	}
	
	/// <summary>
	/// Loses only when the UFO is both over 3 units away and over 1 unit below this trigger, e.g. 4
	/// units off but 0.5 below still wins.
	/// </summary>
	private bool WinByDistance(Vector3 oldDis)
	{
		Vector3 distance = new Vector3(0,0,0);
		float yOffset = 0;
		
		distance = oldDis - ufo.transform.position;
		yOffset = oldDis.y - ufo.transform.position.y;

		if(distance.magnitude > 3f && yOffset > 1f)
		{
			return false;
		}
		return true;
		
	}
	
	private void Earthquake()
	{
		GameObject.Find("Ground").GetComponent<ShakeTheGround>().SetStartShaking();
		// Dragging is switched off so the tower cannot be steadied during the shake.
		GameObject.Find("World").GetComponent<Drag>().enabled = false;
		startShake = true;
	}
	
	void OnGUI()
	{
		
		GUIStyle style = new GUIStyle();
		style.normal.textColor = Color.gray;
		if(!charged){
			if(timer >0){
				GUI.Label(new Rect(100, 100, 200, 150), "Charging time :" + timer, style);
                if (checkPointlist == null || checkPointlist.reachAllCheckPoints)
                {
                    // Animate the power up meter for 3 seconds 
                    gui.AnimatePowerUpMeter(3f);
                }
			}
		}
        if (!touch)
        {
            // Reset power up meter upon untouching goal
            gui.ResetPowerUpMeter();
        }
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "UFO")
			touchCount++;
	}
	
	void OnTriggerExit(Collider col){
		if(col.tag == "UFO")
			touchCount--;
		
		if(touchCount == 0){
			touch = false;
		}
		else {
			touch = true;
		}
		
		// Leaving the goal clears the charge and stops checkpoint animations, so charging restarts
		// from zero.
		if(!touch){
			timer = 0f;
			charged = false;
			animMrg.UFOIdleAnim();
			
			// Stop check point animation
			if(checkPointlist !=null)
			{
				foreach(Transform child in checkPointlist.transform) 
				{
				    if(child.GetComponent<CheckPointTrigger>().charged) 
				    {
				    	child.GetComponent<CheckPointTrigger>().UnchargeUFO();
						
				    }
				}
			}
		}
	}
	
	private void AddSound()
	{
		source = gameObject.AddComponent<AudioSource>();
		
	    MusicManager options = GameObject.Find("Options").GetComponent<MusicManager>();
		// Registered with MusicManager like the drag sounds.
		options.sfx.Add(gameObject.GetComponent<AudioSource>());
	}
	
	private void PlaySound()
	{
     	if(sound)
        {
			source.clip = sound;
			source.volume = soundVolume;
			source.Play();
        }
	}
}
