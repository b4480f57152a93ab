using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The blocks standing in the tower, shared by the placement scripts.
/// </summary>
public class Tower {

	public static List<GameObject> TowerBlocks = new List<GameObject>();

}
