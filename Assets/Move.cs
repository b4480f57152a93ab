using UnityEngine;

/// <summary>
/// Attached to a block while it follows the cursor. It removes itself after the block is dropped.
/// </summary>
public class Move : MonoBehaviour {

		private int i;
		// A boolean to indicate if a block is in being "dropped"
		private bool Drop;
		// Store information of world and screen coordinates
		private Vector3 screenPos;
		private Vector3 worldPos;
		private int rotateSpeed = 100;
		
		void Start() {
				Drop = false;
				// We want to make sure that the colider of block is always disabled at beginning
				// otherwise it will cause trouble of displaying the object on screen
				gameObject.collider.enabled = false;
		}
		
		void Update() {
				screenPos = Input.mousePosition;
				worldPos = Camera.main.ScreenToWorldPoint(screenPos);
				// It is easy to put a given block onto any given location on Y-axis. However, due to
				// the increasing depth of field caused by increasing Y value, we have to somehow
				// transform 3D world coordinates to 2D screen coordinates. To acheive this goal, we
				// set the location of Z-axis be a constant zero. This strategy causes a problem that
				// it is impossible to place a block flatly on top of another block. However, the
				// game instructions ask players to arrange blocks according to given shape, so we
				// don't need to worry about it.
				transform.position = new Vector3(worldPos.x, worldPos.y, 0);

				// The Horizontal axis spins the held block about Z at up to 100 degrees per
				// second.
				transform.Rotate( Vector3.forward, Input.GetAxis( "Horizontal" ) * rotateSpeed * Time.deltaTime );

				if (Input.GetMouseButton(0))
				{
						// Hit test against MyGUIrev's inventory window: one button width
						// (Screen.width/10) by four rows (Screen.height/8), each plus two offsets.
						// Mouse y counts from the bottom and GUI y from the top, so y is flipped.
						if ((screenPos.x < Screen.width / 10f + Screen.width / 100f * 2f && (Screen.height - screenPos.y) < Screen.height / 8f * 4f + Screen.width / 100f * 2f) )
						{
								// When touching the inventory, blocks "fall" into inventory.
								PlayerCharacter.Inventory.Add (PlayerCharacter.InUse);		// drag
								PlayerCharacter.InUse = null;
								Destroy (gameObject);
						}
						else
						{
								// Clicking anywhere outside the inventory registers the block with
								// the tower.
								Drop = true;
								// dynamicaly adding tower blocks
								Tower.TowerBlocks.Add(gameObject);
								gameObject.tag = "Tower";
						}	
				}
				if (Drop ) {
						PlayerCharacter.InUse = null;
						// upon dropping, add a physical character so Unity's physics engine could take over this block
						if (gameObject.GetComponent("Rigidbody") == null) {
								// The guards stop a repeat call from adding duplicate components.
								gameObject.AddComponent("Rigidbody");
						}
						if ( gameObject.GetComponent( "AudioSource" ) == null )
								gameObject.AddComponent( "AudioSource" );
						if ( gameObject.GetComponent( "CollisionSound" ) == null )
								gameObject.AddComponent( "CollisionSound" );

						// also we have to make the collider be enabled, otherwise will collide with nothing
						gameObject.collider.enabled = true;
						// XOR clears these three bits from FreezeAll. The block can then only move
						// in X and Y and rotate about Z, keeping physics in the plane.
						gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll
								^ RigidbodyConstraints.FreezePositionX
								^ RigidbodyConstraints.FreezePositionY
								^ RigidbodyConstraints.FreezeRotationZ;
						// With this script gone the block stops following the cursor and physics
						// takes over.
						Destroy(gameObject.GetComponent("Move"));
			
				}
		}
}
