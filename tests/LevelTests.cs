/*
 * Drives scene Level1_2 through the Play helpers, which load a scene, run one frame and turn world
 * points into screen presses, then reads the state of the scene's components. Each fact starts
 * with Play.Load, which clears Tower.TowerBlocks and LogData.flag, so no fact rests on another's
 * leftovers. Time moves only through Host.Wait and Host.Frame(s), so the waits decide how far each
 * timed effect has run. The facts cover shelf counts, dragging into and out of the tower,
 * scrolling, the in-game buttons, the goal and earthquake, checkpoints, the UFO, the centre of
 * mass and collision sounds.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {

	/// <summary>
	/// Every point lies on z = 0, so comparing positions by ToString also pins z, and rounds to the
	/// two decimals Vector3.ToString prints.
	/// </summary>
	static Vector3 V (float x, float y) { return new Vector3 (x, y, 0); }

	// A scene left by restart or back leaves no dead source among the options' sounds.
	static void NoDeadSounds () { Assert.All (Play.Get<MusicManager> ("Options").sfx, source => Assert.True (source != null)); }

	[Fact]
	public void ShelfSpawnsTheStockAndTakesBackReturnedBlocks () {
		Play.Load ("Level1_2");
		NewInventory inventory = Play.Get<NewInventory> ("NewInventory");
		// The shelf shows one copy of a kind at a time: Cube03 waits kinematic at the spawn point
		// (-10, 8) and Cube04 does not exist yet.
		GameObject cube = Play.Find ("Cube03");
		Assert.True (cube.rigidbody.isKinematic);
		Assert.Equal (V (-10, 8).ToString (), cube.transform.position.ToString ());
		Assert.Null (Play.Find ("Cube04"));
		Assert.NotNull (Play.Find ("Plank02"));

		// Four takes of the first kind leave its count at 0, never below, while the second kind
		// keeps its 2.
		for (int i = 0; i < 4; i++)
			inventory.ChangeNumber (cube, true, "Blocks");
		Assert.Equal (new[] { 0, 2 }, inventory.numberOfItems);

		// Position, tag and kinematic flag are set to tower values first, so the checks after
		// ChangeNumber(…, false, "Tower") prove that a return resets each of them and adds the
		// block to itemsOnMenu.
		cube.transform.position = V (3, 3);
		cube.tag = "Tower";
		cube.rigidbody.isKinematic = false;
		inventory.ChangeNumber (cube, false, "Tower");
		Assert.Equal (new[] { 1, 2 }, inventory.numberOfItems);
		Assert.Equal (V (-10, 8).ToString (), cube.transform.position.ToString ());
		Assert.True (cube.rigidbody.isKinematic);
		Assert.Equal ("Blocks", cube.tag);
		Assert.Contains (cube, inventory.itemsOnMenu);
	}

	[Fact]
	public void DragTakesABlockFromTheShelfIntoTheTowerAndBack () {
		Play.Load ("Level1_2");
		NewInventory inventory = Play.Get<NewInventory> ("NewInventory");
		Drag drag = Play.Get<Drag> ("World");
		GameObject plank = Play.Find ("Plank01");

		// Pressing a shelf plank starts the drag, shows its first child's renderer and takes one
		// plank from the stock (2 to 1), while the held plank keeps mass 1.
		Play.Press (plank.transform.position);
		Assert.True (drag.isDragging);
		Assert.True (plank.transform.GetChild (0).renderer.enabled);
		Assert.Equal (1, inventory.numberOfItems[1]);
		Assert.Equal (1, plank.rigidbody.mass);
		Play.MoveTo (V (0, -2));
		Assert.Equal ("(0.00, -2.00)", ((Vector2)plank.transform.position).ToString ());
		Assert.True (Play.Get<LineRenderer> ("VisualSpring").enabled);
		// One frame of horizontal input turns the held plank about z; the check rounds to one
		// decimal and expects 2 degrees.
		Host.Axis ("Horizontal", 1);
		Host.Axis ("Horizontal", 0);
		Assert.Equal (2, plank.transform.rotation.eulerAngles.z, 1);

		// A release below the shelf band puts the plank in the tower: tag Tower, Rotate removed,
		// mass doubled to 2, and constraints that keep it in the plane and stop it turning about x
		// and y.
		Play.Release (V (0, -2));
		Play.Played (drag.releaseSound, plank.audio);
		Assert.Equal ("Tower", plank.tag);
		Assert.Null (plank.GetComponent ("Rotate"));
		Assert.Equal (2, plank.rigidbody.mass);
		Assert.Equal (RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, plank.rigidbody.constraints);
		Assert.False (plank.transform.GetChild (0).renderer.enabled);
		// The spring line is checked a frame later because it is still enabled right after the
		// release.
		Host.Frame ();
		Assert.False (Play.Get<LineRenderer> ("VisualSpring").enabled);

		// Picked from the tower: on the shelf, the first contact with the plank beside it plays over
		// the click.
		Play.Press (plank.transform.position);
		Play.Played (drag.clickSound, plank.audio);
		// (-2, 8) is in the shelf band, so the plank goes back: the stock returns to 2 and the
		// plank sits in its slot at (-6, 8), not where it was dropped.
		Play.MoveTo (V (-2, 8));
		Play.Release (V (-2, 8));
		Assert.Equal ("Blocks", plank.tag);
		Assert.True (plank.rigidbody.isKinematic);
		Assert.Equal (2, inventory.numberOfItems[1]);
		Assert.Equal (V (-6, 8).ToString (), plank.transform.position.ToString ());
	}

	[Fact]
	public void ReleaseReturnsOnlyBlocksAndOnlyInTheTopBandLeftOfFourFifths () {
		Play.Load ("Level1_2");
		// (12, 8) is in the top band but right of the return limit and (0, 5) is below the band,
		// so both cubes stay in the tower.
		Play.Drag ("Cube01", V (12, 8));
		Assert.Equal ("Tower", Play.Find ("Cube01").tag);
		Play.Drag ("Cube02", V (0, 5));
		Assert.Equal ("Tower", Play.Find ("Cube02").tag);
		// The UFO dropped inside the band is not a block, so it keeps its own tag and stays at
		// height 8, and the counts change only by the two cube takes.
		Play.Drag ("UFO", V (-2, 8));
		Assert.Equal ("UFO", Play.Find ("UFO").tag);
		Assert.Equal (8, Play.Find ("UFO").transform.position.y, 2);
		Assert.Equal (new[] { 1, 2 }, Play.Get<NewInventory> ("NewInventory").numberOfItems);
	}

	[Fact]
	public void ScrollingMovesTheViewAndTheShelfWithinTheLimits () {
		Play.Load ("Level1_2");
		Play.Drag ("Cube01", V (0, -2));
		// The pointer on the bottom screen row scrolls down; after three seconds the camera rests
		// at its limit of -10 and the shelf and the unplaced Cube02 have moved with it, while
		// Cube01 in the tower stays at -2.
		Host.Move (512, 767);
		Host.Wait (3);
		Assert.Equal (-10, Camera.main.transform.position.y, 0);
		Assert.Equal (-2.6f, Play.Find ("shelf").transform.position.y, 0);
		Assert.Equal (-2, Play.Find ("Cube02").transform.position.y, 0);
		Assert.Equal (-2, Play.Find ("Cube01").transform.position.y, 1);

		// The top row scrolls back to 0 and Cube02 returns to its shelf height of 8.
		Host.Move (512, 0);
		Host.Wait (3);
		Assert.Equal (0, Camera.main.transform.position.y, 0);
		Assert.Equal (8, Play.Find ("Cube02").transform.position.y, 0);
	}

	[Fact]
	public void InGameGuiCountsTheShelfPausesAndGoesBackOrRestarts () {
		Play.Load ("Level1_2");
		Assert.NotNull (Play.Control ("Buttons/counter3"));
		Assert.NotNull (Play.Control ("Buttons/counter2"));
		Drag drag = Play.Get<Drag> ("World");

		// Pause sets timeScale to 0 and disables Drag; the 40 frames let the back button come in
		// before it is looked for.
		Play.Click ("Buttons/pause");
		Assert.Equal (0, Time.timeScale);
		Assert.False (drag.enabled);
		Host.Frames (40);
		Assert.NotNull (Play.Control ("Buttons/back"));
		Play.Click ("Buttons/start");
		Assert.Equal (1, Time.timeScale);
		Assert.True (drag.enabled);
		// Back and restart, sliding in under the pause button, take no press of it.
		Host.Wait (0.2f);
		Play.Click ("Buttons/pause");
		Assert.Equal (0, Time.timeScale);
		// Same scene name and same Drag instance show that pause did not reload the level.
		Assert.Equal ("Level1_2", Application.loadedLevelName);
		Assert.Same (drag, Play.Get<Drag> ("World"));

		// The file is deleted first, so its existence after the click proves the restart wrote it.
		File.Delete ("Restart.png");
		Host.Frames (40);
		Play.Click ("Buttons/restart");
		NoDeadSounds ();
		Assert.True (File.Exists ("Restart.png"));
		Assert.Equal ("Level1_2", Application.loadedLevelName);
		// A new Drag instance shows that restart reloaded the scene.
		Assert.NotSame (drag, Play.Get<Drag> ("World"));

		// One frame after the reload lets the new scene draw its pause button, since Play.Click
		// finds controls only among those drawn.
		Host.Frame ();
		Play.Click ("Buttons/pause");
		Host.Frames (40);
		Play.Click ("Buttons/back");
		NoDeadSounds ();
		Assert.Equal ("Tier1", Application.loadedLevelName);
	}

	[Fact]
	public void UfoChargedInTheGoalStartsTheEarthquakeThenWins () {
		Play.Load ("Level1_2");
		GUIInGame gui = Play.Get<GUIInGame> ("GUIInGame");
		Goal goal = Play.Get<Goal> ("Goal");
		// Win.png is removed so its later existence shows that the win wrote it.
		File.Delete ("Win.png");
		Play.ChargeAndPlaceUFO ();
		Host.Wait (1);
		// One second after placing, the background colour is drawn but the earthquake has not
		// begun.
		Assert.True (Play.Control ("Textures/bgColor").rect.height > 0);
		Assert.False (gui.earthquake);

		// At 2.1 s in total the earthquake runs: dragging is off, the shelf counter is hidden and
		// the ground has left (0, -9).
		Host.Wait (1.1f);
		Assert.True (gui.earthquake);
		Assert.False (Play.Get<Drag> ("World").enabled);
		Assert.Null (Play.Control ("Buttons/counter2"));
		Assert.NotEqual (V (0, -9).ToString (), Play.At ("Ground").ToString ());

		// At 7.2 s in total the goal status is 1 (won), the quake has stopped, the ground is back
		// at (0, -9) and Tier2 fills slot 1 of the tier order.
		Host.Wait (5.1f);
		Assert.Equal (1, goal.GetGoalStatus ());
		Play.Played (Play.Get<GoalTrigger> ("Goal").sound, goal.audio);
		Assert.True (File.Exists ("Win.png"));
		Assert.False (gui.earthquake);
		Assert.Equal (V (0, -9).ToString (), Play.At ("Ground").ToString ());
		Assert.Equal ("Tier2", Play.Get<SequenceLoader> ("Options").getTierOrder ()[1]);

		// The source is read before the click because the click loads Level2_1.
		AudioSource buttons = gui.audio;
		Play.Click ("Buttons/next");
		Play.Played (gui.continueSound, buttons);
		Assert.Equal ("Level2_1", Application.loadedLevelName);
	}

	[Fact]
	public void EarthquakeLosesATippedOrAFarUfoAndRestartReloads () {
		Play.Load ("Level1_2");
		Play.ChargeAndPlaceUFO ();
		Host.Wait (2.1f);
		// Tipping the UFO 90 degrees once the quake has started ends with status 2 and the alien's
		// "sad" animation.
		Play.Find ("UFO").transform.rotation = Quaternion.Euler (0, 0, 90);
		Host.Wait (5);
		Assert.Equal (2, Play.Get<Goal> ("Goal").GetGoalStatus ());
		Assert.Equal ("sad", Play.Find ("Goal").transform.FindChild ("Alien").animation.lastPlayed);
		Play.Click ("Buttons/restart");
		NoDeadSounds ();
		Assert.Equal (0, Play.Get<Goal> ("Goal").GetGoalStatus ());

		Play.ChargeAndPlaceUFO ();
		Host.Wait (2.1f);
		// A UFO moved 4 left and 2 below the goal also loses.
		Play.Find ("UFO").transform.position = Play.At ("Goal", -4, -2);
		Host.Wait (5);
		Assert.Equal (2, Play.Get<Goal> ("Goal").GetGoalStatus ());
	}

	[Fact]
	public void ChargeRestartsAfterADragATiltOrLeavingAndWinsWithoutShakeMode () {
		Play.Load ("Level1_2");
		GUIInGame gui = Play.Get<GUIInGame> ("GUIInGame");
		Play.ChargeAndPlaceUFO ();
		Host.Wait (1.5f);
		// Dragging a plank mid-charge restarts it, so 3 s after placing, more than the 2.1 s a
		// clean charge needs, no quake has begun.
		Play.Drag ("Plank01", V (0, 3));
		Host.Wait (1.5f);
		Assert.False (gui.earthquake);
		// A 60 degree tilt held for a second also restarts the charge, as does leaving the goal
		// for a single frame.
		Play.Find ("UFO").transform.rotation = Quaternion.Euler (0, 0, 60);
		Host.Wait (1);
		Play.Find ("UFO").transform.rotation = Quaternion.identity;
		Host.Wait (1.5f);
		Assert.False (gui.earthquake);
		Vector3 inGoal = Play.At ("UFO");
		Play.Find ("UFO").transform.position = V (0, 0);
		Host.Frame ();
		Play.Find ("UFO").transform.position = inGoal;
		Host.Wait (1.5f);
		Assert.False (gui.earthquake);

		// With shakeMode off the level is won without any earthquake.
		Play.Get<GoalTrigger> ("Goal").shakeMode = false;
		Host.Wait (2);
		Assert.Equal (1, Play.Get<Goal> ("Goal").GetGoalStatus ());
		Assert.False (gui.earthquake);
	}

	[Fact]
	public void CheckpointsChargeFromALightAndAimABoltAtTheChargingUfo () {
		Play.Load ("Level1_2");
		CheckPointTrigger first = Play.Get<CheckPointTrigger> ("CheckPoint0");
		CheckPointList list = Play.Get<CheckPointList> ("CheckPointList");
		// The cube dropped 0.25 above CheckPoint0 charges it between 0.4 s and 0.6 s.
		Play.Drag ("Cube01", Play.At ("CheckPoint0", 0, 0.25f));
		Host.Wait (0.4f);
		Assert.False (first.charged);
		Host.Wait (0.2f);
		Assert.True (first.charged);
		Play.Played (first.sound, first.audio);
		Assert.Equal (0.0001f, first.particleEmitter.minSize);
		Transform light = Play.Find ("Cube01").transform.FindChild ("LightPoint");
		Assert.True (light.renderer.enabled);

		// One of two checkpoints charged leaves reachAllCheckPoints false; the uncharged one keeps
		// red 1 in its particle colours, the charged one does not.
		list.CountReachingPoints ();
		Assert.False (list.reachAllCheckPoints);
		Assert.Equal (1, Play.Get<ParticleAnimator> ("CheckPoint1").colorAnimation[0].r);
		Assert.NotEqual (1, first.GetComponent<ParticleAnimator> ().colorAnimation[0].r);

		Play.Drag ("Cube02", Play.At ("CheckPoint1", 0, 0.25f));
		Host.Wait (1);
		Play.Drag ("Cube03", Play.At ("Goal", 0, -0.8f));
		Play.PlaceUFO ();
		Host.Frames (2);
		// Two frames after the UFO lands with both points charged, the first checkpoint holds a
		// bolt aimed at the UFO that starts from the cube's light point.
		Transform bolt = first.transform.FindChild ("LightningBolt(Clone)");
		Assert.Same (Play.Find ("UFO").transform, bolt.GetComponent<LightningBolt> ().target);
		first.UpdateZipStartPosition ();
		Assert.Equal (light.position.ToString (), bolt.position.ToString ());

		// Moving the UFO away removes the bolt; moving the cube away uncharges the point, sets the
		// particle size back to 0.6 and hides the light.
		Play.Drag ("UFO", V (-9, -2));
		Assert.Null (first.transform.FindChild ("LightningBolt(Clone)"));
		Play.Drag ("Cube01", V (-9, 2));
		Assert.False (first.charged);
		Assert.Equal (0.6f, first.particleEmitter.minSize);
		Assert.False (light.renderer.enabled);
	}

	[Fact]
	public void UfoOverlapsWhileTouchingABlockAndStopsWhenTipped () {
		Play.Load ("Level1_2");
		UFOCollision ufo = Play.Get<UFOCollision> ("UFO");
		Play.Drag ("Cube01", V (0, -4));
		Play.Press (Play.At ("UFO"));
		// Touching Cube01 while dragged plays the UFO's sound, and overlap stays true after the
		// release until the UFO is moved clear.
		Play.MoveTo (V (0, -3.3f));
		Play.Played (ufo.sound, ufo.audio);
		Play.Release (V (0, -3.3f));
		Assert.True (ufo.overlap);
		Play.Drag ("UFO", V (-5, 0));
		Assert.False (ufo.overlap);

		// A UFO tipped to 120 degrees stops its rotating animation within one frame.
		ufo.animation.Play ("rotating");
		ufo.transform.rotation = Quaternion.Euler (0, 0, 120);
		Host.Frame ();
		Assert.False (ufo.animation.isPlaying);
	}

	[Fact]
	public void CentreOfMassWeighsTheTowerBlocks () {
		Play.Load ("Level1_2");
		CenterOfMassInGame centre = Play.Get<CenterOfMassInGame> ("World");
		centre.GetCenterOfMass ();
		// With no tower blocks no Sphere marker exists.
		Assert.Null (Play.Find ("Sphere"));
		Play.Drag ("Cube01", V (-2, 0));
		Play.Drag ("Plank01", V (4, 0));
		centre.GetCenterOfMass ();
		// Cube mass 1 at x = -2 and plank mass 2 at x = 4 give (1·-2 + 2·4) / 3 = 2, and the
		// marker is drawn at z = -5.
		Assert.Equal (3, centre.SumOfMass);
		Assert.Equal (2, centre.MassCenter.x, 2);
		Assert.Equal ("(2.00, 0.00, -5.00)", Play.At ("Sphere").ToString ());
	}

	[Fact]
	public void FirstContactAfterAPickPlaysTheCollisionSoundOnce () {
		Play.Load ("Level1_2");
		Play.Drag ("Cube01", V (0, -4));
		Play.Drag ("Cube02", V (5, -4));
		BlockCollision block = Play.Get<BlockCollision> ("Cube02");
		// The sound flag is set only by a pick and cleared by the first contact, so the collision
		// sound plays once per pick.
		Assert.False (block.playSound);
		Play.Press (Play.At ("Cube02"));
		Assert.True (block.playSound);
		Play.MoveTo (V (0, -3.5f));
		Assert.False (block.playSound);
		Play.Played (block.collisionSound, block.audio);
		Assert.Equal (50, block.audio.volume);
		Assert.Equal (2, Play.Get<CenterOfMassInGame> ("World").SumOfMass);
		Play.Release (V (0, -3.5f));
	}
}
