/*
 * Drags a child block of this object toward the cursor while the left button is held, mostly
 * through physics. A press casts a ray and selects a hit child of this object; a release zeroes
 * that block's velocity and clears the selection. Each held frame pulls the block with a force
 * proportional to its offset from the cursor. Once the collision callbacks have reported no
 * contact for a full second, the block is placed at the cursor directly.
 */
using UnityEngine;

public class BlockDrag : MonoBehaviour
{
    private bool isSelected = false;
    private GameObject objectSelected;
    private int index;

    private RaycastHit hit;
    private Ray ray;

    private bool isDragging = false;

    private Vector3 force = new Vector3(0f, 0f, 0f);
    private Vector3 oldPosition = new Vector3(0f, 0f, 0f);
    private Vector3 curScreenPoint = new Vector3(0f, 0f, 0f);
    private Vector3 curPosition = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Set by the collision callbacks below; while true, dragging always uses force.
    /// </summary>
    public bool overlap = true;
    private float distance;
    public float timer = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        MouseControl();
    }

    void MouseControl()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isDragging = true;
            objectSelected = null;
            isSelected = false;
            ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray.origin, ray.direction, out hit, 200))
            {
                print("hit  " + hit.collider.gameObject.name);
                if (hit.collider.transform.IsChildOf(this.transform))
                {
                    objectSelected = hit.collider.gameObject;
                }
            }


            if (objectSelected != null)
            {
                isSelected = true;
            }

        }


        // Zeroing the velocity on release stops the block drifting after the pull ends.
        if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
            if (isSelected)
            {
                objectSelected.rigidbody.velocity = new Vector3(0, 0, 0);
            }
            objectSelected = null;
            isSelected = false;
        }

        if (isDragging && isSelected)
        {
            OnMouseDrag();
        }

    }

    /// <summary>
    /// Moves the selection to the cursor at z = 0, but only while this object still has children.
    /// </summary>
    void OnMouseMove()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
        objPos.z = 0;

        if (this.transform.childCount > 0)
        {
            objectSelected.transform.position = objPos;
        }
    }

    /// <summary>
    /// Puts physics back on the selection, freezing z position and x/y rotation, and returns it to
    /// Tower.TowerBlocks without a parent.
    /// </summary>
    void OnClickAgain()
    {
        objectSelected.AddComponent("Rigidbody");
        objectSelected.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ |
                                            RigidbodyConstraints.FreezeRotationX |
                                            RigidbodyConstraints.FreezeRotationY;


        Tower.TowerBlocks.Add(objectSelected);
        objectSelected.transform.parent = null;
        isSelected = false;
        objectSelected = null;
    }


    void OnMouseDrag()
    {
        print(overlap + "~~~~~~~~");
        curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
        curPosition.z = 0;

        if (overlap)
        {
            print("use force 1");
            UseForce();
        }
        else
        {
            // timer counts the time since contact ended, because OnCollisionEnter resets it. For
            // the first second force is still used; after that the block snaps to the cursor.
            timer += Time.deltaTime;
            if (timer < 1f)  
            {
                UseForce();
            }
            else
            {
                objectSelected.transform.position = curPosition;
            }
        }
    }

    /// <summary>
    /// Normalizing and then scaling by 5 × distance gives five times the x/y offset. An offset of
    /// (3, 4) has distance 5 and yields force (15, 20). force.z stays 0.
    /// </summary>
    void UseForce()
    {
        force.x = curPosition.x - objectSelected.transform.position.x;
        force.y = curPosition.y - objectSelected.transform.position.y;

        distance = force.magnitude;
        force.Normalize();
        force = force * 5 * distance;

        // Within 2 units of the cursor the pull is dropped and the block is stopped, so it halts
        // near the cursor instead of being pushed further.
        if (distance < 2f)
        {
            force = new Vector3(0f, 0f, 0f);
            objectSelected.rigidbody.velocity = new Vector3(0f, 0f, 0f);
        }

        Debug.DrawRay(objectSelected.transform.position, force);
        objectSelected.rigidbody.AddForce(force);
    }

    void OnCollisionEnter()
    {
        overlap = true;
        timer = 0;
    }

    void OnCollisionExit()
    {
        overlap = false;
    }
}
