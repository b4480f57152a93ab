/*
 * Checks what the program sends to the logging service started by Play.LogTo, reading messages
 * back through Play.Messages from a count taken before the actions, and how SequenceLoader reads
 * and unlocks the level order. The session fact turns data collection on from the main menu, plays
 * and wins one level, loses and restarts the next, and expects one session ID on every message.
 * The other facts check tower-click logging, a logger used before it connects, and tier unlocking.
 */
using System;
using System.Linq;
using ActiveLearning;
using UnityEngine;
using Xunit;

public class LoggingTests {

	[Fact]
	public void DataCollectionLogsTheSessionAndEachLevelUnderOneSessionID () {
		Play.LogTo ();
		Play.Load ("Menu_main");
		int from = Play.MessageCount;
		// The control with empty text is the ID field; typing the digits and clicking Data
		// Collection sets LogData.flag.
		Play.Click ("");
		Host.Type ("4321");
		Play.Click ("Data Collection");
		Host.Frames (3);
		Assert.True (LogData.flag);
		Assert.NotNull (Play.Find ("LogData"));

		// Host.LoadLevel is used here because Play.Load would reset LogData.flag to false.
		Host.LoadLevel ("Level1_2");
		Host.Frame ();
		Assert.True (Play.Get<BlockCollision> ("Cube01").DataCollection);
		Assert.True (Play.Get<Drag> ("World").DataCollection);
		Assert.True (Play.Get<CenterOfMassInGame> ("World").DataCollection);
		Assert.True (Play.Get<TowerSelect> ("World").DataCollection);
		Play.ChargeAndPlaceUFO ();
		Host.Wait (7.2f);
		Play.Click ("Buttons/next");
		Play.ChargeAndPlaceUFO ();
		Host.Wait (2.1f);
		Play.Find ("UFO").transform.rotation = Quaternion.Euler (0, 0, 90);
		Host.Wait (5);
		Play.Click ("Buttons/restart");
		Host.Quit ();

		var messages = Play.Messages (from);
		// Only session, level and tier messages are kept; level changes add their level name, so a
		// line reads "EndLevel Level1_2" and the others are bare type names.
		Type[] session = { typeof (StartSession), typeof (EndSession), typeof (StartLevel), typeof (EndLevel),
			typeof (StartTier), typeof (EndTier), typeof (RestartLevel) };
		Assert.Equal (new[] { "StartSession", "StartLevel Level1_2", "StartTier", "EndTier", "EndLevel Level1_2",
			"StartLevel Level2_1", "StartTier", "RestartLevel", "StartLevel Level2_1", "StartTier", "EndSession" },
			messages.Where (m => session.Contains (m.Action.GetType ()))
				.Select (m => (m.Action.GetType ().Name + " " + (m.Action as LevelChange)?.LevelName).Trim ()));
		// The first message sets the ID, which must be positive and shared by all messages.
		long id = messages[0].SessionID;
		Assert.True (id > 0);
		Assert.All (messages, m => Assert.Equal (id, m.SessionID));
		Assert.Equal (4321, ((StartSession)messages[0].Action).StudentID);
		Assert.Contains (messages, m => m.Action is StartMove && ((StartMove)m.Action).ObjectID == "Cube01");
		Assert.Contains (messages, m => m.Action is EndMove && ((EndMove)m.Action).ObjectID == "UFO");
		Assert.Contains (messages, m => m.Action is ObjectCollision);
		Assert.Contains (messages, m => m.Action is CenterOfMass);
	}

	[Fact]
	public void ClickingATowerBlockLogsItsName () {
		Play.LogTo ();
		Play.Load ("Level1_2");
		// Play.Load cleared the flag, so logging is switched on by hand.
		LogData.flag = true;
		LogData.Instance.LoginDataSwitch ();
		Play.Drag ("Cube01", new Vector3 (0, -2, 0));
		// The count is taken after Cube01's drag, so only Cube02's drag and the click are read and
		// exactly one TowerSelected, for Cube01, must appear.
		int from = Play.MessageCount;
		Play.Drag ("Cube02", new Vector3 (3, -2, 0));
		Vector2 tower = Play.ScreenOf (Play.At ("Cube01"));
		Host.Click (tower.x, tower.y);
		Assert.Equal (new[] { "Cube01" }, Play.Messages (from).Select (m => m.Action).OfType<TowerSelected> ().Select (t => t.TowerName));
	}

	[Fact]
	public void LoggerCallsBeforeConnectDoNothing () {
		Play.LogTo ();
		int from = Play.MessageCount;
		// The constructor is not public, so Activator is told to use non-public ones; with no
		// connect call, none of the three calls sends anything and SessionID stays 0.
		ActiveLearning.Logger logger = (ActiveLearning.Logger)Activator.CreateInstance (typeof (ActiveLearning.Logger), true);
		logger.StartSession (7);
		logger.Write (new RestartLevel ());
		logger.EndSession ();
		Assert.Equal (0, logger.SessionID);
		Assert.Empty (Play.Messages (from));
	}

	[Fact]
	public void SequenceLoaderReadsAndUnlocksTheShippedOrder () {
		Play.Load ("Menu_main");
		SequenceLoader sequence = Play.Get<SequenceLoader> ("Options");
		// Locked tiers read "0"; only Tier1 is open at first.
		Assert.Equal (new[] { "Tier1", "0", "0", "0" }, sequence.getTierOrder ());
		Assert.Equal (new[] { "Tutorial", "Level1_2" }, sequence.getLevelOrder ("Tier1"));
		Assert.Equal (1, sequence.atLevel);
		Assert.Equal ("Tutorial", sequence.getLevel (0));
		Assert.Equal ("Level1_2", sequence.getLevel (1));
		Assert.Same (sequence.order, sequence.getOrder ());

		// A known level returns 1, even when replayed.
		Assert.Equal (1, sequence.UnlockLevel ("Tutorial"));
		// Replaying it, now below atLevel, unlocks no tier.
		Assert.Equal (1, sequence.UnlockLevel ("Tutorial"));
		// getLevelOrder refreshes atLevel, which the unlock raised to 2.
		sequence.getLevelOrder ("Tier1");
		Assert.Equal (2, sequence.atLevel);
		Assert.Equal ("0", sequence.getTierOrder ()[1]);
		// Unlocking the last level of Tier1 fills slot 1 with Tier2; an unknown level returns 0.
		Assert.Equal (1, sequence.UnlockLevel ("Level1_2"));
		Assert.Equal ("Tier2", sequence.getTierOrder ()[1]);
		Assert.Equal ("Tier2", sequence.GetThisTier ("Level2_2"));
		Assert.Equal (0, sequence.UnlockLevel ("Nowhere"));
	}

	[Fact]
	public void UnlockingTheLastTiersLastLevelUnlocksNothing () {
		Play.Load ("Menu_main");
		SequenceLoader sequence = Play.Get<SequenceLoader> ("Options");
		// The last level of the last tier returns 1 but opens no tier and leaves Tier4 at level 1.
		Assert.Equal (1, sequence.UnlockLevel ("Level4_2"));
		Assert.Equal (new[] { "Tier1", "0", "0", "0" }, sequence.getTierOrder ());
		sequence.getLevelOrder ("Tier4");
		Assert.Equal (1, sequence.atLevel);
	}
}
