/*
 * Turns a clicked Tower-tagged block into a free block. The click disables the block's collider.
 * From then on, each frame retags it as Blocks, removes it from Tower.TowerBlocks, gives it a Move
 * component, and destroys its Rigidbody and ClickVanish components.
 */
using UnityEngine;

public class ClickVanish : MonoBehaviour
{
    private bool isSelected = false;
    private GameObject objectSelected;

    private RaycastHit hit;
    private RaycastHit hit2;
    private Ray ray;
    private Ray ray2;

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
            objectSelected = null;
            isSelected = false;
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray.origin, ray.direction, out hit, 200))
            {
                if (hit.collider.gameObject.tag == "Tower")
                {
                    objectSelected =  hit.collider.gameObject;
                    objectSelected.collider.enabled = false;
                }
            }

            if (objectSelected != null)
            {
                isSelected = true;
            }


        }

        // The selection stays active until the next click, so OnMouseMove repeats every frame; the
        // Move check keeps the block to one such component.
        if (isSelected)
        {
            OnMouseMove();
        }

    }

    void OnMouseMove()
    {
        objectSelected.tag = "Blocks";
        Tower.TowerBlocks.Remove(objectSelected);
        if (objectSelected.GetComponent("Move") == null)
        {
            objectSelected.AddComponent("Move");
        }
        Destroy(objectSelected.GetComponent("Rigidbody"));
        Destroy(objectSelected.GetComponent("ClickVanish"));
    }
}
