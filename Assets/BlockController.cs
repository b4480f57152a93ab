/*
 * Lets the player pick up one block with the mouse and put it down with a second click. A first
 * click casts a ray from the camera. A hit on a child of this object, or on a StarBlocks-tagged
 * block listed in Tower.TowerBlocks, becomes the selection, and a tower block is stripped of
 * physics and parented here. While selected, the block follows the cursor each frame in the z = 0
 * plane. The next click restores its physics and returns it to Tower.TowerBlocks. isSelected and
 * objectSelected carry the selection across frames.
 */
using UnityEngine;

public class BlockController : MonoBehaviour 
{
    private bool isSelected = false;
    private GameObject objectSelected;
    private int index;

    private RaycastHit hit;
    private RaycastHit hit2;
    private Ray ray;
    private Ray ray2;

    public bool overlap = false;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        MouseControl();
	}

    void MouseControl()
    {
        // A click while a block is held drops it; otherwise the click tries to pick one up.
        if (Input.GetMouseButtonDown(0))
        {
            if (isSelected)
            {
                OnClickAgain();
            }
            else
            {
                objectSelected = null;
                isSelected = false;
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // The ray reaches at most 200 units; a miss leaves objectSelected null, so nothing
                // is selected.
                if (Physics.Raycast(ray.origin, ray.direction, out hit, 200))
                {
                    print("hit  " + hit.collider.gameObject.name);
                    if (hit.collider.transform.IsChildOf(this.transform))
                    {
                        objectSelected = hit.collider.gameObject;
                    }
                    else if (Tower.TowerBlocks.Contains(hit.collider.gameObject) && hit.collider.gameObject.tag == "StarBlocks")
                    {
                        objectSelected = hit.collider.gameObject;
                        print("here  " + objectSelected.GetComponent<Rigidbody>());
                        // Removing the Rigidbody and disabling the collider keep the carried block
                        // from falling or pushing other blocks while it is parented here.
                        Destroy(objectSelected.GetComponent<Rigidbody>());
                        objectSelected.collider.enabled = false;
                        objectSelected.transform.parent = this.transform;
                        Tower.TowerBlocks.Remove(objectSelected);
                    }
                }

                if (objectSelected != null)
                {
                    isSelected = true;
                }
            }
        }

        // On a pick-up frame the block jumps to the cursor at once. On a drop frame OnClickAgain
        // has already cleared isSelected, so OnMouseMove never runs with a null objectSelected.
        if (isSelected)
        {
            OnMouseMove();
        }
    }

    void OnMouseMove()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
        objPos.z = 0;
        objectSelected.transform.position = objPos;
    }

    void OnClickAgain()
    {
        objectSelected.AddComponent("Rigidbody");
        objectSelected.collider.enabled = true;
        // Freezing z position and x/y rotation lets the dropped block move and turn only within
        // the play plane.
        objectSelected.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ |
                                            RigidbodyConstraints.FreezeRotationX |
                                            RigidbodyConstraints.FreezeRotationY;


        Tower.TowerBlocks.Add(objectSelected);
        objectSelected.transform.parent = null;
        isSelected = false;
        objectSelected = null;
    }

    /// <summary>
    /// Cycles a red highlight over this object's children with the '.' key, wrapping index back to
    /// 0 after the last child. The 'v' key greys the highlighted child and moves it under the
    /// Controller object. With three children, presses of '.' step through 0, 1, 2, 0.
    /// </summary>
    void KeyboradControl()
    {
        if (index < this.gameObject.transform.childCount)
        {
            this.transform.GetChild(index).transform.gameObject.renderer.material.SetColor("_Color", Color.red);
        }
        else
        {
            if (this.gameObject.transform.childCount > 0)
            {
                index = 0;
                this.transform.GetChild(index).transform.gameObject.renderer.material.SetColor("_Color", Color.red);
            }
        }


        if (Input.GetKeyUp("."))
        {
            this.transform.GetChild(index).transform.gameObject.renderer.material.SetColor("_Color", Color.white);
            if (index < this.gameObject.transform.childCount - 1)
            {
                index++;
            }
            else
            {
                index = 0;
            }
            this.transform.GetChild(index).transform.gameObject.renderer.material.SetColor("_Color", Color.red);
        }

        if (Input.GetKeyUp(","))
        {
        }
       
        if (Input.GetKeyUp("v"))
        {
            if (index < this.gameObject.transform.childCount)
            {
                isSelected = true;
                this.transform.GetChild(index).transform.gameObject.renderer.material.SetColor("_Color", Color.grey);
                this.transform.GetChild(index).parent = GameObject.Find("Controller").transform;
            }
        }
    }
}
