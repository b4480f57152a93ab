/*
 * Lets the player drag physics objects with the mouse, hand blocks back to the inventory menu, and
 * drop them in the scene. A left click raycasts from the mouse; if it hits a rigidbody tagged
 * Blocks, UFO or Tower, Update prepares the body and hooks it to a spring joint on a kinematic
 * helper object, then starts DragObject. That coroutine moves the helper along the mouse ray each
 * frame until the button is released. On release, the body's saved mass and drag are restored, and
 * it either goes back to the inventory or is locked into the play plane. The springJoint,
 * heavyMass and isDragging fields carry state from the click to the release.
 */
using UnityEngine;
using System.Collections;

using ActiveLearning;

public class Drag : MonoBehaviour
{
	/// <summary>
	/// When true, a StartMove record is written at drag start and an EndMove record at release.
	/// </summary>
	public bool DataCollection;
	/// <summary>
	/// If not set in the inspector, it is created on the first drag and reused for every later
	/// drag.
	/// </summary>
	public SpringJoint springJoint;
	public AudioClip clickSound;
    public AudioClip releaseSound;
	
	/// <summary>
	/// Set true on pickup and false on release; GoalTrigger reads it to pause goal charging while
	/// something is being dragged.
	/// </summary>
	public bool isDragging = false;
    private NewInventory newInv; 
	private float lightMass = 1;
	private int rotateSpeed = 100;
	
	/// <summary>
	/// Spring and damper go to the joint, and drag and angularDrag to the body during the drag;
	/// DragObject later sets the damper to 0.
	/// </summary>
	private float spring = 10f;
    private float damper = 5f;
    private float drag = 10f;
    private float angularDrag = 5f;
	private float distance = 0.2f;
	
	/// <summary>
	/// Original mass of the body being dragged, overwritten at each new pickup and restored on
	/// release.
	/// </summary>
	private float heavyMass ;
    private bool attachToCenterOfMass = false;

    void Start()
    {
        // Needs a scene object named NewInventory; without it GetComponent is called on null and
        // throws.
        newInv = GameObject.Find("NewInventory").GetComponent<NewInventory>();
    }
	
	void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
			
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
			
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.rigidbody)
                {
                    if(hit.transform.tag == "Blocks" || hit.transform.tag == "UFO" || hit.transform.tag == "Tower")
					{
						isDragging = true;
						
                        // Turn the display of the starting point on
                        if(hit.transform.tag != "UFO")
                        {
                            // Expects child 0 to be the starting-point marker; DragObject hides it
                            // again on release.
                            hit.transform.GetChild(0).renderer.enabled = true;
                        }

                        // Remove the block from the inventory menu
						newInv.itemsOnMenu.Remove(hit.transform.gameObject);
						
						if (DataCollection) {
							Logger.Instance.Write(new StartMove (hit.transform.name, hit.transform.position, 
                            	hit.rigidbody.velocity, hit.transform.rotation));
						}
						
						// Prevent trees or other objects colliding to the object we drag
						hit.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, 0);
                       
						hit.rigidbody.isKinematic = false;
                        // Destroy the selected block in inventory
                        if(hit.rigidbody.gameObject.tag == "Blocks")
                        {
							// Only Blocks are taken from the inventory here; the release path
							// calls ChangeNumber with false to give a block back.
							newInv.ChangeNumber((hit.rigidbody.gameObject), true, hit.rigidbody.gameObject.tag); // only destroy when it is a kind of Block, otherwise if to be the "UFO" or "Monument"
                        }
						
						// Use lightMass to spring the rigidbody
						heavyMass = hit.rigidbody.mass;
						// The real mass is saved first so the light spring can pull the body and
						// the mass can be restored on release.
						hit.rigidbody.mass = lightMass;

                        // make sure there is an AudioSource component before trying to play sound
                        if (hit.rigidbody.gameObject.GetComponent("AudioSource") == null)
                        {
                            hit.rigidbody.gameObject.AddComponent("AudioSource");
                        }

                        // play sound on drag and drops
                        MusicManager options = GameObject.Find("Options").GetComponent<MusicManager>();
                        options.sfx.Add(hit.rigidbody.gameObject.GetComponent<AudioSource>());
                        hit.rigidbody.gameObject.audio.clip = clickSound;
                        hit.rigidbody.gameObject.audio.Play();

                        // so blocks don't play sound twice (since dropping a block makes a sound itself)
                        if (hit.rigidbody.gameObject.GetComponent("BlockCollision") != null)
                        {
                            BlockCollision script = (hit.rigidbody.gameObject.GetComponent("BlockCollision")) as BlockCollision;
                            script.playSound = true;
                        }

						if (hit.rigidbody.gameObject.GetComponent("Rotate") == null)
						{
							hit.rigidbody.gameObject.AddComponent("Rotate");
						}
						
                       
						// A kinematic body keeps the joint's fixed end moved only by code, never
						// by physics.
						if (!springJoint)
						{
							GameObject go = new GameObject("Rigidbody dragger");
							Rigidbody body  = go.AddComponent("Rigidbody") as Rigidbody;
							springJoint = go.AddComponent("SpringJoint") as SpringJoint;
							body.isKinematic = true;
						}
					   
					   
						// Starting the dragger at the object's position means the spring begins
						// slack instead of yanking the object.
						springJoint.transform.position = hit.transform.position;
					   
						if (attachToCenterOfMass)
						{
							Vector3 anchor = transform.TransformDirection(hit.rigidbody.centerOfMass) + hit.rigidbody.transform.position;
							anchor = springJoint.transform.InverseTransformPoint(anchor);
							springJoint.anchor = anchor;
						}
						else
						{
							springJoint.anchor = Vector3.zero;
						}
					   
						springJoint.spring = spring;
						springJoint.damper = damper;
						springJoint.maxDistance = distance;
						springJoint.connectedBody = hit.rigidbody;
						
						// The hit distance keeps the dragger at the same depth from the camera;
						// for a hit 8 units away, each frame's target is the point 8 units along
						// the new mouse ray.
						StartCoroutine("DragObject", hit.distance);
					}
				}
				else
				{
					print("no hit");
				}
			}
        }
	}

	IEnumerator DragObject (float distance)
	{

		// Saved so both release paths can restore the body's own drag values.
		float oldDrag = springJoint.connectedBody.drag;
        float oldAngularDrag = springJoint.connectedBody.angularDrag;
        springJoint.connectedBody.drag = drag;
        springJoint.connectedBody.angularDrag = angularDrag;
        springJoint.damper = 0;
        springJoint.axis = Vector3.zero;  
       
        // Runs once per frame until the left button is released.
        while (Input.GetMouseButton(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			springJoint.transform.position = ray.GetPoint(distance);
			yield return null ;
		}
       
        if (springJoint.connectedBody.transform.tag != "UFO")
        {
            springJoint.connectedBody.transform.GetChild(0).renderer.enabled = false;
        }

		if (springJoint.connectedBody)
		{
			if (DataCollection) {
				Logger.Instance.Write(new EndMove (springJoint.connectedBody.name, springJoint.connectedBody.position, 
                   	springJoint.connectedBody.velocity, springJoint.connectedBody.rotation));
			}
			
			bool drop = true;
           
            // Play "drop" sound
            springJoint.connectedBody.gameObject.audio.clip = releaseSound;
            springJoint.connectedBody.gameObject.audio.Play();

            // If the screen clicking position is inside the inventory area and the item is NOT UFO, deleted it.
			Vector3 pos = Input.mousePosition;
			// Integer math on screen size; at 1920x1080 the drop counts as inside the inventory
			// when x < 1536 and y > 864, since mouse y is measured from the bottom.
			if (pos.x < Screen.width *4/5 && pos.y > Screen.height * 4/5) {
				if(springJoint.connectedBody.tag == "Blocks" || springJoint.connectedBody.tag == "Tower")	
				{
					// Setting drop to false makes ChangeNumber return the item and skips the
					// placing branch below; clearing connectedBody detaches the object from the
					// joint.
					drop = false;
					springJoint.connectedBody.drag = oldDrag;
                    springJoint.connectedBody.angularDrag = oldAngularDrag;
					springJoint.connectedBody.mass = heavyMass;
					newInv.ChangeNumber((springJoint.connectedBody.gameObject), drop, springJoint.connectedBody.gameObject.tag);
					Destroy(springJoint.connectedBody.gameObject.GetComponent("Rotate"));
					springJoint.connectedBody = null;
					isDragging = false;
				}
			}			
			if(drop){
				isDragging = false;
				springJoint.connectedBody.mass = heavyMass;
				springJoint.connectedBody.drag = oldDrag;
				springJoint.connectedBody.angularDrag = oldAngularDrag;
                // set the dropped object's constraints so physics try to make it stable
                springJoint.connectedBody.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ
                    | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
				Destroy(springJoint.connectedBody.gameObject.GetComponent("Rotate"));
                // "Dropped" objects are "Towers" so they can't be dragged after they're dropped
                if (springJoint.connectedBody.gameObject.tag != "UFO")
                {
                    springJoint.connectedBody.gameObject.tag = "Tower";
                }
				springJoint.connectedBody = null;
			}
		}	
	}
}
