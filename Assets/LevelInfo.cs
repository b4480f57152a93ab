using UnityEngine;

/// <summary>
/// Tags a level with its tier and level number; it has no behaviour of its own.
/// </summary>
public class LevelInfo : MonoBehaviour {

    public int Tier = 0;
    public int Level = 0; // level refers to level number
    
    
	void Start () {
		
	}
	
	void Update () {
	
	}
}
