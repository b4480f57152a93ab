using UnityEngine;
using ActiveLearning;

/// <summary>
/// On the World object: with DataCollection on, a click on a Tower-tagged object logs its name.
/// </summary>
public class TowerSelect : MonoBehaviour {

	public bool DataCollection = false;

	void Update () {
		if (DataCollection && Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit, 100) && hit.transform.tag == "Tower") {
				Logger.Instance.Write(new TowerSelected(hit.transform.name));
			}
		}
	}
}
