/*
 * Builds small scenes in code for each older mechanic and drives them with the same Play and Host
 * calls as the level tests. Scene first loads Menu_tutorial through Play.Load, which clears the
 * shared tower list, then registers a scene named Own that adds a camera and runs the builder,
 * loads it and runs one frame before any check. Static lists such as PlayerCharacter.Inventory and
 * Tower.TowerBlocks keep their content across scenes, so facts that count them clear or fill them
 * first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The older mechanics, each in a small scene of its own.
public class OlderTests {

	static Vector3 V (float x, float y) { return new Vector3 (x, y, 0); }

	static void Scene (Action build) {
		Play.Load ("Menu_tutorial");
		Host.AddScene ("Own", () => { Scenes.Camera (); build (); });
		Host.LoadLevel ("Own");
		Host.Frame ();
	}

	/// <summary>
	/// Press and release at one point make a click with no motion between.
	/// </summary>
	static void ClickAt (Vector3 world) {
		Play.Press (world);
		Play.Release (world);
	}

	/// <summary>
	/// Every piece gets a collider, which several checks read back.
	/// </summary>
	static GameObject Piece (string name) {
		GameObject piece = Scenes.New (name);
		piece.AddComponent<Collider> ();
		return piece;
	}

	[Fact]
	public void InventoryWindowSpawnsAPieceThatDropsIntoTheTowerOrGoesBack () {
		// Inventory is static and outlives earlier facts, so it is cleared before the window fills
		// it with its four pieces.
		PlayerCharacter.Inventory.Clear ();
		Scene (() => {
			GameObject prefab = Host.Prefab (Piece ("Piece"));
			Piece ("Base").transform.position = V (3, -2);
			GameObject window = Scenes.New ("Inventory");
			window.AddComponent<AudioSource> ();
			MyGUIrev inventory = window.AddComponent<MyGUIrev> ();
			inventory.pieces = new[] { prefab, prefab, prefab, prefab };
			inventory.icons = new[] { "Icon0", "Icon1", "Icon2", "Icon3" }.Select (n => new Texture2D (1, 1) { name = n }).ToArray ();
		});
		Assert.Equal (4, PlayerCharacter.Inventory.Count);
		Assert.Equal ("Inventory", Host.Drawn.First (c => c.kind == "Window").text);

		// Clicking an icon selects the matching inventory entry and puts a copy in hand that
		// follows the pointer with its collider off.
		Play.Click ("Icon1");
		Assert.Same (PlayerCharacter.Inventory[1], PlayerCharacter.InUse);
		GameObject held = PlayerCharacter.InHand;
		Play.MoveTo (V (3, -1.5f));
		Assert.Equal (V (3, -1.5f).ToString (), held.transform.position.ToString ());
		Assert.False (held.collider.enabled);

		// Dropping over Base adds the piece to the tower: tag, list, collider on, plane
		// constraints, Move and CollisionSound removed, and the drop sound.
		ClickAt (V (3, -1.5f));
		Assert.Equal ("Tower", held.tag);
		Assert.Contains (held, Tower.TowerBlocks);
		Assert.True (held.collider.enabled);
		Assert.Equal (RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, held.rigidbody.constraints);
		Assert.Null (held.GetComponent ("Move"));
		Assert.Null (held.GetComponent ("CollisionSound"));
		Assert.Equal ("_Sounds/sfx_drop", held.audio.lastPlayed.name);

		Play.Click ("Icon0");
		GameObject back = PlayerCharacter.InHand;
		// A click at screen (15, 15) sends the held piece back: it is destroyed, which makes it
		// compare false, InUse clears and the inventory grows to 5.
		Host.Click (15, 15);
		Assert.False (back);
		Assert.Null (PlayerCharacter.InUse);
		Assert.Equal (5, PlayerCharacter.Inventory.Count);
	}

	[Fact]
	public void ClickPicksAChildBlockAndTheNextClickDropsIt () {
		Scene (() => {
			Piece ("B1").transform.parent = Scenes.New ("Controller").AddComponent<BlockController> ().transform;
			GameObject star = Piece ("S1");
			star.transform.position = V (-3, -2);
			star.tag = "StarBlocks";
			star.AddComponent<Rigidbody> ();
			Tower.TowerBlocks.Add (star);
		});
		GameObject block = Play.Find ("B1");
		// The first click picks B1 at the origin; the next drops it, giving it a rigidbody, a
		// tower entry and no parent, so later pointer moves leave it in place.
		ClickAt (V (0, 0));
		Play.MoveTo (V (3, 2));
		Assert.Equal (V (3, 2).ToString (), block.transform.position.ToString ());
		ClickAt (V (3, 2));
		Assert.NotNull (block.rigidbody);
		Assert.Contains (block, Tower.TowerBlocks);
		Assert.Null (block.transform.parent);
		Play.MoveTo (V (-3, 0));
		Assert.Equal (V (3, 2).ToString (), block.transform.position.ToString ());

		// A star block taken from the tower lands with its collider back on.
		GameObject tower = Play.Find ("S1");
		ClickAt (V (-3, -2));
		Assert.False (tower.collider.enabled);
		Assert.DoesNotContain (tower, Tower.TowerBlocks);
		ClickAt (V (-3, 1));
		Assert.True (tower.collider.enabled);
		Assert.Contains (tower, Tower.TowerBlocks);
	}

	[Fact]
	public void ForceDragPushesWhileTouchingThenSnapsToTheMouse () {
		Scene (() => {
			// The pile sits at z = 1.2 inside a 4×4×3 box.
			GameObject pile = Scenes.New ("Pile", new Vector3 (0, 0, 1.2f));
			pile.AddComponent<BlockDrag> ();
			Scenes.Box (pile, new Vector3 (4, 4, 3), false);
			Piece ("B").transform.parent = pile.transform;
			Play.Find ("B").AddComponent<Rigidbody> ();
		});
		GameObject block = Play.Find ("B");
		Play.Press (V (0, 0));
		// During the first frames the block is pushed by velocity and has not yet reached x = 8;
		// after three seconds it has snapped there, and the release stops it.
		Play.MoveTo (V (8, 0));
		Host.Frames (5);
		Assert.True (block.rigidbody.velocity.x > 0);
		Assert.True (block.transform.position.x < 8);
		Host.Wait (3);
		Assert.Equal (V (8, 0).ToString (), block.transform.position.ToString ());
		Play.Release (V (8, 0));
		Assert.Equal (0, block.rigidbody.velocity.x);
	}

	[Fact]
	public void ClickOnATowerBlockMovesItAgain () {
		Scene (() => {
			GameObject block = Piece ("T1");
			block.transform.position = V (2, -2);
			block.tag = "Tower";
			block.AddComponent<Rigidbody> ();
			block.AddComponent<ClickVanish> ();
			Tower.TowerBlocks.Add (block);
		});
		GameObject tower = Play.Find ("T1");
		// A click on a tower block takes it out: tag Blocks, removed from the list, its rigidbody
		// and ClickVanish destroyed, and it then follows the pointer until the next click puts it
		// back.
		ClickAt (V (2, -2));
		Assert.Equal ("Blocks", tower.tag);
		Assert.DoesNotContain (tower, Tower.TowerBlocks);
		Assert.Null (tower.rigidbody);
		Assert.Null (tower.GetComponent ("ClickVanish"));
		Play.MoveTo (V (5, 0));
		Assert.Equal (V (5, 0).ToString (), tower.transform.position.ToString ());
		ClickAt (V (5, 0));
		Assert.Equal ("Tower", tower.tag);
		Assert.Contains (tower, Tower.TowerBlocks);
	}

	[Fact]
	public void OneCopyShelfRespawnsOnTakeAndReturn () {
		Scene (() => {
			GameObject prefab = Host.Prefab (Piece ("Cube"));
			prefab.tag = "Blocks";
			// One kind with a stock of 2, spawned at (-5, 5); the window shows the count as a
			// control labelled "2".
			NewInventory_old shelf = Scenes.New ("Shelf").AddComponent<NewInventory_old> ();
			shelf.typeOfItems = new[] { prefab };
			shelf.numberOfItems = new[] { 2 };
			shelf.spawnPositions = new[] { V (-5, 5) };
			shelf._inventoryWindowRect = new Rect (0, 0, 300, 200);
		});
		NewInventory_old inventory = Play.Get<NewInventory_old> ("Shelf");
		Assert.Equal ("Inventory Space", Host.Drawn.First (c => c.kind == "Window").text);
		Assert.NotNull (Play.Control ("2"));
		GameObject first = Play.Find ("Cube(Clone)");
		inventory.ChangeNumber (first, true, "Blocks");
		GameObject second = GameObject.FindGameObjectsWithTag ("Blocks").Single (b => b != first);
		inventory.ChangeNumber (second, true, "Blocks");
		// After two takes the stock is 0 and both taken copies still exist tagged Blocks.
		Assert.Equal (0, inventory.numberOfItems[0]);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Blocks").Length);

		// Returned blocks go back into the stock; the shelf gets one copy again.
		inventory.ChangeNumber (first, false, "Tower");
		Assert.Equal (1, inventory.numberOfItems[0]);
		// The second block, still tagged Blocks, does not raise the count; after a frame one
		// Blocks object remains, at the spawn point.
		inventory.ChangeNumber (second, false, "Blocks");
		Assert.Equal (1, inventory.numberOfItems[0]);
		Host.Frame ();
		Assert.Equal (V (-5, 5).ToString (), GameObject.FindGameObjectsWithTag ("Blocks").Single ().transform.position.ToString ());
	}

	[Fact]
	public void GameMasterRestartsGoesBackAndOffersTheNextLevelAfterAWin () {
		Play.Load ("Level1_2");
		// GameMaster's own scene has no Options overlay, whose buttons would take these presses.
		Play.Get<Options> ("Options").enabled = false;
		// An empty Menu_levels scene gives Back a scene to load.
		Host.AddScene ("Menu_levels", () => { });
		// Each call adds a fresh GameMaster with an AudioSource and runs a frame so its buttons
		// are drawn.
		Action master = () => {
			GameObject menu = Scenes.New ("GameMaster");
			menu.AddComponent<AudioSource> ();
			menu.AddComponent<GameMaster> ();
			Host.Frame ();
		};
		master ();
		Assert.Null (Play.Control ("Next Level"));
		// Setting the goal to 1 disables dragging and shows Next Level, which loads Level2_1.
		Play.Get<Goal> ("Goal").SetGoal (1);
		Host.Frame ();
		Assert.False (Play.Get<Drag> ("World").enabled);
		Play.Click ("Next Level");
		Assert.Equal ("Level2_1", Application.loadedLevelName);

		master ();
		// Restart reloads Level2_1 without the GameMaster added at run time.
		Play.Click ("Restart");
		Assert.Equal ("Level2_1", Application.loadedLevelName);
		Assert.Null (Play.Find ("GameMaster"));
		master ();
		Play.Click ("Back");
		Assert.Equal ("Menu_levels", Application.loadedLevelName);
	}
}
