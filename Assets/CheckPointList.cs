/*
 * Tracks whether every child checkpoint is charged. CountReachingPoints counts the children whose
 * CheckPointTrigger is charged, shows MissingCheckPointEffect on the rest, and sets
 * reachAllCheckPoints.
 */
using UnityEngine;

public class CheckPointList : MonoBehaviour
{
    private int numberOfCheckPoints;
    private bool _reachAllCheckPoints = false;
    private int reachPointCount = 0;

    public bool reachAllCheckPoints { get { return _reachAllCheckPoints; } }

    // Use this for initialization
    void Start()
    {
        // The total is fixed here; with no children, CountReachingPoints reports all reached
        // because 0 equals 0.
        numberOfCheckPoints = this.transform.childCount;
    }

    public void CountReachingPoints()
    {
        reachPointCount = 0; 
        foreach (Transform tran in this.transform)
        {  
            // Each child must carry a CheckPointTrigger.
            if (tran.GetComponent<CheckPointTrigger>().charged) 
            {
                reachPointCount++;
            }

            if (!tran.GetComponent<CheckPointTrigger>().charged)
            {
                tran.GetComponent<CheckPointTrigger>().MissingCheckPointEffect();
            }
        }
        if (reachPointCount == numberOfCheckPoints)
        {
            _reachAllCheckPoints = true;
        }
        else
        {
            _reachAllCheckPoints = false;
        }
    }


}
