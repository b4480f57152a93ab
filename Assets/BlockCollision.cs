/*
 * On each collision, plays the assigned clip through the object's AudioSource the first time only,
 * asks the World object's CenterOfMassInGame to recompute the tower's center of mass, and, when
 * DataCollection is set, passes a collision record to Logger.Instance.
 */
using UnityEngine;
using ActiveLearning;


public class BlockCollision : MonoBehaviour
{
    public bool DataCollection = false;
    public AudioClip collisionSound;

    public bool playSound = true;
   
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (playSound && this.gameObject.GetComponent("AudioSource") != null)
        {
            this.audio.clip = collisionSound;
            this.audio.volume = 50f;
            this.audio.Play();

            // Play only once. (avoiding creating too much instances.)
            playSound = false;
        }


        // GameObject.Find("World") must return an object, or this line throws before the component
        // check is reached.
        if (GameObject.Find("World").GetComponent<CenterOfMassInGame>() != null)
        {
            GameObject.Find("World").GetComponent<CenterOfMassInGame>().GetCenterOfMass();
        }


        if (DataCollection)
            Logger.Instance.Write(new ObjectCollision(collision.gameObject.name, collision.transform.position, collision.relativeVelocity, collision.transform.rotation));
    }

}
