/*
 * Computes the mass-weighted center of all Tower-tagged rigidbodies whenever GetCenterOfMass is
 * called and marks that point with a sphere. Once the goal leaves WORLDSTART, it logs the last
 * result each frame while DataCollection is set.
 */
using UnityEngine;
using ActiveLearning;

public class CenterOfMassInGame : MonoBehaviour 
{
    private GameObject[] Tower;

    public Vector3 MassCenter;
    public float SumOfMass;

    private GameObject indicater;
    private Goal goalRef;

    public bool DataCollection = false;


	// Use this for initialization
	void Start () 
    {
        indicater = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        indicater.active = false;
        // The marker sphere's collider is disabled so it cannot collide with the blocks.
        indicater.collider.enabled = false;

        goalRef = GameObject.Find("Goal").GetComponent<Goal>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (goalRef.GetGoalStatus() != GOALSTATUS.WORLDSTART)
        {
            LogData();
        }
    }

    public void GetCenterOfMass()
    {
        Tower = GameObject.FindGameObjectsWithTag("Tower");
        MassCenter = Vector3.zero; // reset mass center point
        SumOfMass = 0;

        if (Tower.Length > 0)
        {
            indicater.active = true;
            foreach (GameObject t in Tower)
            {
                MassCenter += t.rigidbody.worldCenterOfMass * t.rigidbody.mass;
                SumOfMass += t.rigidbody.mass;
            }
            // Example: mass 1 at x = 0 and mass 3 at x = 4 give (0 + 12) / 4, which is x = 3.
            // Every Tower-tagged object needs a Rigidbody for the loop above.
            MassCenter /= SumOfMass;
            indicater.transform.position = new Vector3(MassCenter.x, MassCenter.y, -5);
        }
        else
        {
            indicater.active = false;
        }
    }


    void LogData()
    {
        if (DataCollection)
            Logger.Instance.Write(new ActiveLearning.CenterOfMass(MassCenter, SumOfMass));
    }


}
