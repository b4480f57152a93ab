/*
 * Drives the alien and UFO animations, materials and sounds around the goal. Start caches the
 * alien, the UFO, the UFO's normal and active materials and the sound clips, and adds two audio
 * sources. During WORLDSTART, Update alternates the alien between idle and a call for help at
 * random intervals. Other classes call the public methods to play the winning, losing, charging,
 * beam and disappearing effects, several of which run as coroutines that finish the effect after a
 * wait.
 */
using UnityEngine;
using System.Collections;

public class MyAnimationMrg : MonoBehaviour 
{
    private GameObject alien;
    private GameObject ufo;

    public Material switchMaterial;
    public Material UFOBeamMaterial;
    private Material[] ufoMaterial;
    private Material orginalMaterial;

    /// <summary>
    /// Beam alpha built up by UFOSendOutBeam; a value of zero tells it to start the reset
    /// coroutine.
    /// </summary>
    private float beamAlph = 0f;
    private float orginalAlph = 0.6f;
    /// <summary>
    /// Alien fade alpha, lowered by Materialize and restored to orginalAlph by AlienTurnBack.
    /// </summary>
    private float growAlph = 0.6f;
    private float timer = 0;
    /// <summary>
    /// Seconds until the next idle/help switch: 2 at first, then a random whole 6 to 8.
    /// </summary>
    private float randomTime = 2;
    private bool stop = false;

    private Goal goal;
    /// <summary>
    /// Slots 0 to 3 hold the help calls and slot 4 holds the charging sound.
    /// </summary>
    private AudioClip[] sounds = new AudioClip[5];
    public float soundVolume = 0.3f;
    private AudioSource source;
    private AudioSource otherSource;

    // Use this for initialization
    void Start () 
    {
        alien = GameObject.Find("Goal").transform.FindChild("Alien").gameObject;
        alien.animation.Play("saveme");

        ufo = GameObject.Find("UFO");


        // transfer material information for alien switching animation
        if (switchMaterial != null)
        {
            switchMaterial.color = new Color(switchMaterial.color.r, switchMaterial.color.g, switchMaterial.color.b, orginalAlph);
            growAlph = switchMaterial.color.a;
        }

        // transfer material information for ufo beam animation
        if (UFOBeamMaterial != null)
        {
            UFOBeamMaterial.color = new Color(UFOBeamMaterial.color.r, UFOBeamMaterial.color.g, UFOBeamMaterial.color.b, 0);
        }

        // keep the orginal alien material to change back.
        orginalMaterial = alien.transform.FindChild("Alien").renderer.material;

        goal = GameObject.Find("Goal").GetComponent<Goal>();

        ufoMaterial = new Material[2];
        ufoMaterial[0] = (Material)Resources.Load("Materials/UFO_active");
        // Slot 0 is the active look used on a win; slot 1 is the body's starting material, which
        // UFOactive(false) restores.
        ufoMaterial[1] = ufo.transform.FindChild("bUFOcore/bUFObody").renderer.material;

       
        AddSound();

        // Loads the clips numbered 01 to 04 into slots 0 to 3.
        for (int i = 0; i < 4; ++i)
        {
            sounds[i] = (AudioClip)Resources.Load("Sounds/sfx_alienHelpMe0" + (i+1).ToString());
            
        }

        sounds[4] = (AudioClip)Resources.Load("Sounds/sfx_charging");

    }
	
	// Update is called once per frame
	void Update () 
    {
        if (goal.GetGoalStatus() != GOALSTATUS.WORLDSTART)
            return;

        AlienSaveMe();
	}


    public void WinningAnim()
    {
        UFOactive(true);
        StartCoroutine(WaitAndDo(1.5f));
    }


    public void LosingAnim()
    {
        alien.animation.Play("sad", PlayMode.StopSameLayer);
    }

    public void UFOChargingAnim()
    {
        ufo.animation.Play("rotating", PlayMode.StopSameLayer);
        ufo.transform.FindChild("bUFOcore/bUFObody/UFO_lights").GetComponent<AnimatedTextureUV>().enabled = true;
        PlayOtherSound(sounds[4]);
    }

    public void UFOIdleAnim()
    {
        ufo.animation.Stop();
        ufo.transform.FindChild("bUFOcore/bUFObody/UFO_lights").GetComponent<AnimatedTextureUV>().enabled = false;
    }

    /// <summary>
    /// Each call adds deltaTime / time to the beam alpha, so calling it every frame for `time`
    /// seconds brings the alpha to about 1. For example, time 2 at deltaTime 0.02 adds 0.01 a
    /// frame. The first call, made while beamAlph is 0, starts the coroutine that clears the beam
    /// after `time` seconds.
    /// </summary>
    public void UFOSendOutBeam(float time)
    {
        if (beamAlph == 0)
            StartCoroutine(BeamAlphChangeBack(time));

        float s = 1 / (time / Time.deltaTime);
        beamAlph += s;
        Color newColor = new Color(UFOBeamMaterial.color.r, UFOBeamMaterial.color.g, UFOBeamMaterial.color.b, beamAlph);
        UFOBeamMaterial.SetColor("_Color", newColor);
    }



    public void UFOactive(bool flag)
    {
        
        if (flag)
        {
            ufo.transform.FindChild("bUFOcore/bUFObody").renderer.material = ufoMaterial[0];
            ufo.transform.FindChild("bUFOcore/bUFObody/UFO_lights").GetComponent<AnimatedTextureUV>().SetOffsetToBottom();
        }
        if (!flag)
        {
            ufo.transform.FindChild("bUFOcore/bUFObody").renderer.material = ufoMaterial[1];
        }
    }

    public void AlienSaveMe()
    {
        timer += Time.deltaTime;
        // Each expiry flips between idle and the help animation; only the help branch may play a
        // sound.
        if (timer > randomTime)
        {
            if (stop)
            {
                alien.animation.Play("idle", PlayMode.StopSameLayer);
                stop = false;        
            }
            else
            {
                alien.animation.Play("saveme", PlayMode.StopSameLayer);
                stop = true;

                // Play "call for help" sound ramdomly.       
                RandomHelpSounds();
            }

            timer = 0;
            // With integer arguments Random.Range excludes the maximum, so the next wait is 6, 7
            // or 8 seconds.
            randomTime = Random.Range(6, 9);
        }
    }


    public void AlienDisappear(float time)
    {   
        if (switchMaterial == null)
            return;

        alien.animation.Play("happy", PlayMode.StopSameLayer);
        StartCoroutine(Materialize(time));
    }

    /// <summary>
    /// Undoes AlienDisappear: restores the cached material and the starting fade alpha, and keeps
    /// the helmet hidden.
    /// </summary>
    public void AlienTurnBack()
    {
        alien.transform.FindChild("Alien").renderer.material = orginalMaterial ;
        alien.animation.Play("idle", PlayMode.StopSameLayer);

        // Shutdown the helmet of the alien
        if (GameObject.Find("Alien_helmet") != null)
        {
            GameObject.Find("Alien_helmet").renderer.enabled = false;
        }

        if (switchMaterial != null)
        {
            switchMaterial.color = new Color(switchMaterial.color.r, switchMaterial.color.g, switchMaterial.color.b, orginalAlph);
        }

        growAlph = orginalAlph;
    }



    /// <summary>
    /// Winning sequence: the UFO hovers and the alien plays happy at once; after waitTime the UFO
    /// takes off and the alien and its helmet are hidden.
    /// </summary>
    IEnumerator WaitAndDo(float waitTime)
    {   
        ufo.animation.Play("hover", PlayMode.StopSameLayer);
        alien.animation.Play("happy", PlayMode.StopSameLayer);
        yield return new WaitForSeconds(waitTime); //wait until triggered time period is over.
        
        ufo.animation.Play("take off", PlayMode.StopSameLayer);
        alien.transform.FindChild("Alien").renderer.enabled = false;

        // Shutdown the helmet of the alien
        if (GameObject.Find("Alien_helmet") != null)
        {
            GameObject.Find("Alien_helmet").renderer.enabled = false;
        }
        
    }

    IEnumerator Materialize(float waitTime)
    {
        // Each call lowers the alpha by one frame's share of a 3 second fade. At deltaTime 0.02
        // that is 0.6 / 150 = 0.004, so per-frame calls reach 0 after about 3 seconds.
        float s = orginalAlph / (3 / Time.deltaTime);
        growAlph -= s;
        
        Color newColor = new Color(switchMaterial.color.r, switchMaterial.color.g, switchMaterial.color.b, growAlph);
        switchMaterial.SetColor("_Color", newColor);
        alien.transform.FindChild("Alien").renderer.material = switchMaterial;

        yield return new WaitForSeconds(waitTime); //wait until triggered time period is over.

        // Shutdown the helmet of the alien
        if (GameObject.Find("Alien_helmet") != null)
        {
            GameObject.Find("Alien_helmet").renderer.enabled = false;
        }
    }

    /// <summary>
    /// Returns the beam to transparent after waitTime and resets beamAlph, so the next
    /// UFOSendOutBeam call starts a new cycle.
    /// </summary>
    IEnumerator BeamAlphChangeBack(float waitTime)
    {
        ufo.animation.Play("hover", PlayMode.StopSameLayer);
        yield return new WaitForSeconds(waitTime); //wait until triggered time period is over.

        Color oldColor = new Color(UFOBeamMaterial.color.r, UFOBeamMaterial.color.g, UFOBeamMaterial.color.b, 0);
        UFOBeamMaterial.SetColor("_Color", oldColor);
        beamAlph = 0;
        ufo.animation.Stop();
    }

    void AddSound()
    {
        // add audio component
        source = this.gameObject.AddComponent<AudioSource>();
        otherSource = this.gameObject.AddComponent<AudioSource>();

        // Connect the sfx object to the Options game object  
        MusicManager options = GameObject.Find("Options").GetComponent<MusicManager>();
        options.sfx.Add(source);
        options.sfx.Add(otherSource);
    }

    void PlaySound(AudioClip sound)
    {
        if (sound)
        {
            source.clip = sound;
            source.volume = soundVolume;
            source.Play();
        }
    }

    void PlayOtherSound(AudioClip sound)
    {
        if (sound)
        {
            otherSource.clip = sound;
            // The charging sound plays on its own source, so it does not replace a help call
            // playing on the other one.
            otherSource.volume = 4;
            otherSource.Play();
        }
    }

    void RandomHelpSounds()
    {       
        // Values run from 0 to 7: half of them pick one of the four help clips, and the rest play
        // nothing.
        int prob = Random.Range(0, 8);
        if (prob < 4)
        {
            PlaySound(sounds[prob]);
        }
    }
}
