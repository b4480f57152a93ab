/*
 * Charges a checkpoint when a Light-tagged collider stays inside its trigger for over half a
 * second during WORLDSTART, while no drag is in progress. Charging plays a sound, shrinks the
 * particles and lights the touching point. When the last Light collider leaves, the checkpoint
 * uncharges, removes its lightning bolt child and turns the point off. touchCount, timer, charged
 * and lightPoint carry this state between the trigger callbacks, and CheckPointList reads charged.
 */
using UnityEngine;

public class CheckPointTrigger : MonoBehaviour
{
    private Goal goal;
    private Drag drag;
    private MyAnimationMrg animMrg;
    public AudioClip sound;
    private AudioSource source;
    private AudioSource otherSource;

    /// <summary>
    /// Read by CheckPointList to decide whether all checkpoints are reached.
    /// </summary>
    public bool charged = false;
    /// <summary>
    /// Number of Light-tagged colliders currently inside the trigger, kept by OnTriggerEnter and
    /// OnTriggerExit.
    /// </summary>
    private int touchCount = 0;
    private bool touch = false;
    private float timer = 0;

    public GameObject lighntingBolt;
    Transform lighntingTarget;

    GameObject closestLightOnBlock;
    GameObject lightPoint;

    public float soundVolume = 2f;
    // Use this for initialization
    void Start()
    {
        goal = GameObject.Find("Goal").GetComponent<Goal>();
        drag = GameObject.Find("World").GetComponent<Drag>();
        animMrg = GameObject.Find("World").GetComponent<MyAnimationMrg>();

        AddSound();

        // The UFO is the target that every spawned lightning bolt points at.
        lighntingTarget = GameObject.Find("UFO").transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider obj)
    {
        // Any drag in progress resets the charge timer, so charging restarts from zero once the
        // drag ends.
        if (drag.isDragging)
        {
            timer = 0;
            return;
        }

        if (obj.tag != "Light")
            return;

        touch = true;
        // timer grows only while uncharged and is reset on charging, so the charging branch below
        // runs once per charge.
        if (goal.GetGoalStatus() == GOALSTATUS.WORLDSTART && !charged)
        {
            timer += Time.deltaTime;
        }

        if (timer > 0.5f)
        {
            // Restore timer to 0, ready for next reloading
            timer = 0;

            charged = true;

            PlaySound();

            CheckPointCharged();

            // Light up the closest point of the charged cube
            LightUpPoints(obj.gameObject);
        }
    }

    void OnGUI()
    {
        GUIStyle myStyle = new GUIStyle();
        myStyle.normal.textColor = Color.gray;
        if (!charged && timer > 0)
        {
            GUI.Label(new Rect(100, 100, 200, 150), "Charging time :" + timer, myStyle);
        }
    }


    void OnTriggerEnter(Collider col)
    { 
        if (col.tag == "Light")
        {
            touchCount += 1;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Light")
        {
            touchCount -= 1;
        }

        // This check runs on every exit, so a non-Light collider leaving while no Light collider
        // is inside also resets the charge.
        if (touchCount == 0)
        {
            touch = false;
        }
        else
            touch = true;

        if (!touch)
        {
            // Don't count this time, reinitialize it.
            timer = 0;

            charged = false;

            CheckPointUncharged();

            // delete lightening bolt
            UnchargeUFO();

            LightOffPoints();
        }
    }

    void CheckPointUncharged()
    {
        // Restores the visible particle size. The indexing below assumes the animator has at least
        // five colour keys.
        this.gameObject.particleEmitter.minSize = 0.6f;
        this.gameObject.particleEmitter.maxSize = 0.6f;

        ParticleAnimator animation = this.GetComponent<ParticleAnimator>();
        Color[] colArray = animation.colorAnimation;
        
        colArray[0] = new Color(0.2745098f, 1f, 0.3529412f, 0.03921569f);
        colArray[1] = new Color(0.2666667f, 0.9490196f, 0.8666667f, 0.7058824f);
        colArray[2] = new Color(0.2980392f, 0.5176471f, 0.8352941f, 1f);
        colArray[3] = new Color(0.2235294f, 0.5882353f, 0.9019608f, 0.7058824f);
        colArray[4] = new Color(0.5490196f, 0.1490196f, 1f, 0.03921569f);

        animation.colorAnimation = colArray;
    }

    void CheckPointCharged()
    {
        // A size of 0.0001 makes the particles practically invisible while charged.
        this.gameObject.particleEmitter.minSize = 0.0001f;
        this.gameObject.particleEmitter.maxSize = 0.0001f;

        ParticleAnimator animation = this.GetComponent<ParticleAnimator>();
        Color[] colArray = animation.colorAnimation;

        colArray[0] = new Color(0.2745098f, 1f, 0.3529412f, 0.03921569f);
        colArray[1] = new Color(0.2666667f, 0.9490196f, 0.8666667f, 0.7058824f);
        colArray[2] = new Color(0.2980392f, 0.5176471f, 0.8352941f, 1f);
        colArray[3] = new Color(0.2235294f, 0.5882353f, 0.9019608f, 0.7058824f);
        colArray[4] = new Color(0.5490196f, 0.1490196f, 1f, 0.03921569f);

        animation.colorAnimation = colArray;
    }


    public void MissingCheckPointEffect()
    {
        ParticleAnimator animation = this.GetComponent<ParticleAnimator>();
        Color[] colArray = animation.colorAnimation;

        // All five keys get one colour, so the particles show a single steady tint while the
        // checkpoint is missing.
        colArray[0] = new Color(1f, 0.654902f, 0.654902f, 0.5f);
        colArray[1] = new Color(1f, 0.654902f, 0.654902f, 0.5f);
        colArray[2] = new Color(1f, 0.654902f, 0.654902f, 0.5f);
        colArray[3] = new Color(1f, 0.654902f, 0.654902f, 0.5f);
        colArray[4] = new Color(1f, 0.654902f, 0.654902f, 0.5f);

        animation.colorAnimation = colArray;
    }




    public void ChargeUFO()
    {
        
        // The name check relies on Unity naming instances with a "(Clone)" suffix, so at most one
        // bolt child exists.
        if (lighntingBolt != null && this.transform.FindChild("LightningBolt(Clone)") == null)
        {
            // The target is set on the prefab before instancing so the new bolt starts with it.
            lighntingBolt.GetComponent<LightningBolt>().target = lighntingTarget;

            GameObject newBolt;
            // If a point was lit, the bolt starts at the lit point.
            if (lightPoint != null)
            {
                newBolt = (GameObject)Instantiate(lighntingBolt, lightPoint.transform.position, Quaternion.identity);
            }
            else
            {
                newBolt = (GameObject)Instantiate(lighntingBolt, this.transform.position, Quaternion.identity);
            }
            
            // Parenting the bolt here lets UnchargeUFO and UpdateZipStartPosition find it by name.
            newBolt.transform.parent = this.transform;
        }
        
    }

    public void UnchargeUFO()
    {
        if (this.transform.FindChild("LightningBolt(Clone)") != null)
        {
            Destroy((this.transform.FindChild("LightningBolt(Clone)")).gameObject);
        }
    }

    public void UpdateZipStartPosition()
    {
        if (this.transform.FindChild("LightningBolt(Clone)") != null)
        {
            // Needs lightPoint to be set whenever a bolt child exists.
            this.transform.FindChild("LightningBolt(Clone)").position = lightPoint.transform.position;
        }
    }

    // Deprecate this function, because this way will lead to make whole UFO_lights mesh glowing, instead of specific UVWOffset area.
    // Light up the whole mesh of UFO Lights   
    void LightUpBlocks(GameObject obj)
    {
        if (obj == null)
            return;

        // Only children nearer than 100 units count; if none is, closestLightOnBlock keeps
        // whatever it held before.
        float closestDis = 100;
        Vector3 dirVector = new Vector3(0, 0, 0);
        if (obj.transform.GetChildCount() > 0)
        {
            foreach (Transform child in obj.transform)
            {
                dirVector = child.position - this.transform.position;
                if (dirVector.magnitude < closestDis)
                {
                    closestDis = dirVector.magnitude;
                    closestLightOnBlock = child.gameObject;
                }
            }
        }
        closestLightOnBlock.renderer.enabled = true;
    }

    void LightOffBlocks()
    {
        if (closestLightOnBlock == null)
            return;
        closestLightOnBlock.renderer.enabled = false;
    }

  

    void LightUpPoints(GameObject point)
    {
        // Stored so that ChargeUFO can start the bolt here and LightOffPoints can turn the point
        // off later.
        lightPoint = point;
        point.renderer.enabled = true;
    }

    void LightOffPoints()
    {
        if (lightPoint != null)
        {
            lightPoint.renderer.enabled = false;
            lightPoint = null;
        }
    }

    void AddSound()
    {
        // add audio component
        source = this.gameObject.AddComponent<AudioSource>();

        // Connect the sfx object to the Options game object  
        MusicManager options = GameObject.Find("Options").GetComponent<MusicManager>();
        options.sfx.Add(source);
    }

    void PlaySound()
    {
        // Nothing plays when no clip is assigned.
        if (sound)
        {
            source.clip = sound;
            source.volume = soundVolume;
            source.Play();
        }

    }
}
