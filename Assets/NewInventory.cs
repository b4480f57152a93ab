using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns the stock of each block type at its shelf position, and puts returned blocks back on the
/// shelf.
/// </summary>
public class NewInventory : MonoBehaviour
{
		public int[] numberOfItems;
		public GameObject[] typeOfItems;
		public Vector3[] spawnPositions;

		public List<GameObject> itemsOnMenu;

		// created for the drag scene
		bool attachToCenterOfMass;
	
		SpringJoint springJoint;
		float spring = 50.0f;
		float damper = 5.0f;
		float drag = 10.0f;
		float angularDrag = 5.0f;
		float distance = 0.2f;

		
		
		void Awake ()
		{
			// Ensure each type of item has a spawing position.
			if ( typeOfItems.Length != spawnPositions.Length ) 
				Debug.LogError ( "Please specify the corresponding spawning positions of blocks in the inspector!" );
			
			itemsOnMenu = new List <GameObject>();
			
			// Instantiates the number of items indicated at the start of the application 
			// Each item is given a generic name based on its type
			for ( uint i = 0; i < typeOfItems.GetLength(0); i++ )
				for ( uint j = 0; j < numberOfItems[i]; j++ ) { 
						GameObject temp = ( GameObject ) Instantiate ( typeOfItems[i], 
                                                    spawnPositions[i], 
                                                    Quaternion.identity );
						// Kinematic, so shelf blocks ignore gravity until they are released.
						temp.rigidbody.isKinematic = true;
						// Copies are numbered from 1 and padded to two digits: j = 0 gives "01", j
						// = 9 gives "10". ChangeNumber finds the type from this name.
						if ( j < 9 )
								temp.name = typeOfItems[ i ].name + "0" + ( j + 1 );
						else
								temp.name = typeOfItems[ i ].name + ( j + 1 ).ToString ();

						itemsOnMenu.Add ( temp );
				}
			// Could include this in the GUI but for future data purposes not recommended.
			if ( LogData.flag ) {
				LogData.Instance.LoginDataSwitch(); }
		}

    // Update is called once per frame
    void Update()
    {
		}

		public void ChangeNumber ( GameObject go, bool drop, string tag ) 
		{
				for ( uint i = 0; i < typeOfItems.GetLength(0); i++ ) {
						// Substring match: the first listed type whose name appears in the block
						// name wins.
						if ( go.name.Contains ( typeOfItems [ i ].name ) ) {
								if ( drop ) {	// cannot come back 
										// A drop takes one from stock and never goes below zero.
										// The block is not put back on the shelf.
										if ( numberOfItems [ i ] > 0 ) {
												numberOfItems [ i ]--;
												break;
										} 
								} else {

										// Return path: reset the pose, freeze physics and rejoin
										// itemsOnMenu so the block scrolls with the shelf again.
										go.transform.position = spawnPositions [ i ];
										go.transform.rotation = Quaternion.identity;
										go.rigidbody.isKinematic = true;
										if ( go.tag == "Tower" )	// go to a not-on-tower location
											go.tag = "Blocks";
										itemsOnMenu.Add ( go );
										numberOfItems [ i ]++;	
										break;
								}
						}
				}
		}

}
