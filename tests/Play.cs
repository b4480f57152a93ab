using System.Collections.Generic;
using System.Linq;
using ActiveLearning;
using LoggingServiceStandIn;
using UnityEngine;
using Xunit;

// The engine stand-in holds one world, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the program as a player does: scenes from example/, input through the host's side.
static class Play {
	static string serviceUrl;

	public static void Load (string scene) {
		LogData.flag = false;
		Tower.TowerBlocks.Clear ();
		Scenes.Register ();
		Host.LoadLevel (scene);
		Host.Frame ();
	}

	public static GameObject Find (string name) { return GameObject.Find (name); }

	public static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }

	public static GUIControl Control (string text) { return Host.Drawn.LastOrDefault (c => c.text == text); }

	public static void Click (string text) {
		GUIControl c = Control (text);
		Assert.NotNull (c);
		Host.Click (c.rect.x + c.rect.width / 2, c.rect.y + c.rect.height / 2);
	}

	public static Vector2 ScreenOf (Vector3 world) {
		Vector3 s = Camera.main.WorldToScreenPoint (world);
		return new Vector2 (s.x, Screen.height - s.y);
	}

	public static void Press (Vector3 world) { Vector2 s = ScreenOf (world); Host.Press (s.x, s.y); }
	public static void MoveTo (Vector3 world) { Vector2 s = ScreenOf (world); Host.Move (s.x, s.y); }
	public static void Release (Vector3 world) { Vector2 s = ScreenOf (world); Host.Release (s.x, s.y); }

	public static void Drag (string name, Vector3 to) {
		Press (Find (name).transform.position);
		MoveTo (to);
		Release (to);
	}

	public static Vector3 At (string name, float dx = 0, float dy = 0) {
		return Find (name).transform.position + new Vector3 (dx, dy, 0);
	}

	// Charges both checkpoints with the shelf's cubes, sets the third under the goal and the UFO
	// on it.
	public static void ChargeAndPlaceUFO () {
		Drag ("Cube01", At ("CheckPoint0", 0, 0.25f));
		Drag ("Cube02", At ("CheckPoint1", 0, 0.25f));
		Host.Wait (1);
		Drag ("Cube03", At ("Goal", 0, -0.8f));
		PlaceUFO ();
	}

	// Picks the UFO three times, the last onto the goal: a body picked again keeps its depth.
	public static void PlaceUFO () {
		Drag ("UFO", At ("UFO", 0, 2));
		Drag ("UFO", At ("UFO", 0, -2));
		Drag ("UFO", At ("Goal"));
	}

	// The scene gave the clip, and the source played it last.
	public static void Played (AudioClip clip, AudioSource source) {
		Assert.NotNull (clip);
		Assert.Same (clip, source.lastPlayed);
	}

	// The logging stand-in, started once in this process on a free loopback port.
	public static void LogTo () {
		if (serviceUrl == null)
			serviceUrl = LoggingServiceStandIn.Program.Start ("http://127.0.0.1:0").Urls.First () + LoggingServiceStandIn.Program.Path;
		LogData.serviceUrl = serviceUrl;
	}

	public static List<LogMessage> Messages (int from) {
		lock (LoggingService.Messages) return LoggingService.Messages.Skip (from).ToList ();
	}

	public static int MessageCount { get { lock (LoggingService.Messages) return LoggingService.Messages.Count; } }
}
