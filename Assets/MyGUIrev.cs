using UnityEngine;

/// <summary>
/// Inventory window in the top-left corner with one button per row. Clicking a button spawns the
/// matching prefab, which follows the cursor.
/// </summary>
public class MyGUIrev : MonoBehaviour {
		
		// This INVENTORY_WINDOW_ID is a constant value, it is used to specify various
		// GUI features display under a certain parent GUI feature.
		private const int INVENTORY_WINDOW_ID = 0;
		
		// A custom GUI skin to define new visual elements
		public GUISkin mySkin;
		
		// User defined arrays for accessing prefabs
		public GameObject[] pieces;
		public Texture2D[] icons;
		
		// Rectangle of attributes for our inventory window, wihch is a spawn area for puzzle pieces
		private Rect _inventoryWindowRect;
		// A amount of area reservation for good look
		private float _offset;
		// Size specification for the spawn area of puzzle pieces
		private float buttonWidth;
		private float buttonHeight;
		// A flag to indicate if the inventory window is displayed
		private bool _displayInventoryWindow = true;
		/// <summary>
		/// Button i reads index i of icons, pieces and PlayerCharacter.Inventory, so each must hold
		/// at least rows x columns entries.
		/// </summary>
		private int _inventoryRows = 4;
		private int _inventoryCols = 1;

        public AudioClip clickSound;

		// Use this for initialization
		void Start () {
			_offset = Screen.width / 100f;
			buttonWidth = Screen.width / 10f;
			buttonHeight = Screen.height / 8f;
            audio.clip = clickSound;
            audio.volume = 10;
			// The window is the buttons plus one offset on each side. At 1920x1080 that is 192 +
			// 38.4 = 230.4 wide and 540 + 38.4 = 578.4 tall.
			_inventoryWindowRect = new Rect(_offset, _offset, buttonWidth * _inventoryCols + 2 * _offset, buttonHeight * _inventoryRows + 2 * _offset);
			while (PlayerCharacter.Inventory.Count < _inventoryRows * _inventoryCols)
				PlayerCharacter.Inventory.Add(ItemGenerator.CreateItem());

		}
	
		// Update is called once per frame
		void Update () {

		}
		
		void OnGUI() {
				GUI.skin = mySkin;
				if (_displayInventoryWindow) {
						_inventoryWindowRect = GUI.Window( INVENTORY_WINDOW_ID, _inventoryWindowRect, InventoryWindow, "Inventory" );
				}
		}
		
		void InventoryWindow(int id)
		{
				for (int i = 0; i < _inventoryRows; i++)
				{
						for (int j = 0; j < _inventoryCols; j++)
						{
								Rect position = new Rect(_offset + j * buttonWidth, _offset + i * buttonHeight, buttonWidth, buttonHeight);
								
								if (GUI.Button(position, icons[i]))
								{
										// When the selected button is press, the specified object will be
                                    // attach to the player. Ideally, player could control this object
                                    // to relocate it.
                                        audio.Play();
										PlayerCharacter.IndexOfPiece = i;
                                    	// The spawned copy gets Move, so it tracks the cursor from
                                    	// its next Update.
                                    	PlayerCharacter.InHand = (GameObject) Instantiate(pieces[i]);
                                    	PlayerCharacter.InHand.AddComponent("Move");
									// List indexing throws if Inventory holds fewer than i + 1
									// items.
									PlayerCharacter.InUse = PlayerCharacter.Inventory [i];
								}
						}
				}
		}
}
