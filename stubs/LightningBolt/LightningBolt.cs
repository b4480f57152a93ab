// A stand-in for the LightningBolt standard asset that the checkpoints' bolt prefab carries (not
// the asset itself): it only keeps the target that the bolt is aimed at; nothing is drawn.
using UnityEngine;

public class LightningBolt : MonoBehaviour {

	public Transform target;

}
