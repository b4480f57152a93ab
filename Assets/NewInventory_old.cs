using UnityEngine;

/// <summary>
/// Keeps one shelf copy per type and respawns a new one when a block is taken or returned. A window
/// shows the counts.
/// </summary>
public class NewInventory_old : MonoBehaviour
{
		private const int INVENTORY_WINDOW_ID = 0;
		public GUISkin mySkin;

		public int[] numberOfItems;
		public GameObject[] typeOfItems;
		public Vector3[] spawnPositions;
		private GameObject[] itemsOnMenu;

		// created for the drag scene
		bool attachToCenterOfMass;
	
		SpringJoint springJoint;
		float spring = 50.0f;
		float damper = 5.0f;
		float drag = 10.0f;
		float angularDrag = 5.0f;
		float distance = 0.2f;
		public Rect _inventoryWindowRect;
		
		
		// Use this for initialization
		void Start ()
		{
				// One slot per type, holding the copy currently on the shelf.
				itemsOnMenu = new GameObject[typeOfItems.GetLength (0)];
				
				for (uint i = 0; i<typeOfItems.GetLength(0); i++) 
				{
						itemsOnMenu [i] = (GameObject)Instantiate (typeOfItems [i], spawnPositions[i], Quaternion.identity);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
			

		}

	public void ChangeNumber(GameObject go, bool drop, string tag) {
			uint index = 0;
			if (drop) {
					for (uint i = 0; i < typeOfItems.GetLength(0); i++) {
							// Matches only the unrenamed "(Clone)" name Unity gives to instances.
							if (go.name.Equals (typeOfItems [i].name +"(Clone)" )) {
									index = i;
									if (numberOfItems [index] > 0) {
										// A new copy is spawned only while more than one remains,
										// so taking the last one leaves the slot empty.
										if(numberOfItems[index]>1)
									{
											itemsOnMenu [index] = (GameObject)Instantiate (typeOfItems [index], spawnPositions[index], Quaternion.identity);
									}
											numberOfItems [index]--;
											break;
									}
							}
					}
			} else {
					for (uint i = 0; i < typeOfItems.GetLength(0); i++) {
							if (go.name.Equals( typeOfItems [i].name +"(Clone)")) {
									index = i;
									// A return spawns a shelf copy only when none is left there,
									// which is when the stock is empty, and the returned block
									// goes back into the stock. The count rises only when the
									// block came from the tower.
									if (numberOfItems [index] == 0) {
											itemsOnMenu [index] = (GameObject) Instantiate (typeOfItems [index], spawnPositions[index], Quaternion.identity);
									}
									Destroy (go);
									if (tag == "Tower") {
											numberOfItems [index]++;
									}

							}

					}
			}
		}

		void OnGUI ()
		{
				GUI.skin = mySkin;
				_inventoryWindowRect = GUI.Window (INVENTORY_WINDOW_ID, _inventoryWindowRect, InventoryWindow, "Inventory Space");
		}
		
		void InventoryWindow (int id)
		{
				//change your numbers in your array to reflect what you have on screen
				for (uint i=0; i<numberOfItems.GetLength(0); i++) {
						// Counts are placed a quarter screen width apart, relative to the window.
						GUI.Label (new Rect (Screen.width/100+Screen.width/4 * i, Screen.height/20, Screen.width*1/5, Screen.height*1/5), numberOfItems [i].ToString ());
				}
		}
}
