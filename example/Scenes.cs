// The host's part, as Unity does it from the project's scenes: the build list, and each scene's
// objects built in code with the names, tags and inspector fields that the scripts look up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

public static class Scenes {

	// Build indices 0 to 5: LogData takes every scene past index 5 for a level.
	public static readonly string[] Menus = { "Menu_main", "Intro_pc", "Menu_tiers", "Menu_options", "Menu_tutorial", "Ending" };
	public static readonly List<string> Tiers = new List<string> ();
	public static readonly List<string> Levels = new List<string> ();

	// Resets the world and gives the build list: the menus, the tiers' level menus, then every
	// level that levelSequence.xml names, in its order. The first level is the tutorial.
	public static void Register () {
		Host.Reset ();
		Tiers.Clear ();
		Levels.Clear ();
		XmlDocument xml = new XmlDocument ();
		xml.Load (Path.Combine (AppContext.BaseDirectory, "Resources", "levelSequence.xml"));
		foreach (XmlNode tier in xml.GetElementsByTagName ("Tier")) {
			Tiers.Add (tier.Attributes["name"].Value);
			foreach (XmlNode level in tier.ChildNodes) Levels.Add (level.InnerText);
		}

		Host.AddScene ("Menu_main", () => { Options (); Camera (); New ("MenuMain").AddComponent<MenuMain> (); });
		Host.AddScene ("Intro_pc", () => { Options (); New ("Intro").AddComponent<Intro> (); });
		Host.AddScene ("Menu_tiers", () => {
			Options ();
			MenuTiers menu = New ("MenuTiers").AddComponent<MenuTiers> ();
			menu.tierStyle = new GUIStyle ();
			menu.tierTex = Tiers.ConvertAll (name => (Texture)new Texture2D (1, 1) { name = name }).ToArray ();
		});
		Host.AddScene ("Menu_options", () => { Options (); New ("MenuOptions").AddComponent<MenuOptions> ().myStyle = new GUIStyle (); });
		Host.AddScene ("Menu_tutorial", () => { Options (); New ("MenuTutorial").AddComponent<MenuTutorial> (); });
		Host.AddScene ("Ending", () => { Options (); New ("Ending").AddComponent<Ending> (); });
		foreach (string tier in Tiers) {
			string name = tier;
			Host.AddScene (name, () => {
				Options ();
				MenuLevels menu = New ("MenuLevels").AddComponent<MenuLevels> ();
				menu.tierScene = name;
				menu.lockLabelBack = new GUIStyle ();
				menu.lockLabelFront = new GUIStyle ();
			});
		}
		foreach (string level in Levels) {
			bool tutorial = level == Levels[0];
			Host.AddScene (level, () => Level (tutorial));
		}
	}

	// The Options object is made once and kept across scenes; a scene started directly gets it too.
	static void Options () {
		if (GameObject.Find ("Options") != null)
			return;
		GameObject options = New ("Options");
		options.AddComponent<Options> ();
		options.AddComponent<MusicManager> ();
		options.AddComponent<SequenceLoader> ();
		New ("BackgroundMusic", Vector3.zero, options).AddComponent<AudioSource> ().Play ();
	}

	public static GameObject Camera () {
		GameObject camera = New ("Main Camera", new Vector3 (0, 0, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ().orthographicSize = 10;
		return camera;
	}

	// One layout for every level. World units: the camera shows y from -10 to 10, the shelf is at
	// the top, the checkpoints and the goal lie on the ground line at y = -6.
	static void Level (bool tutorial) {
		Options ();
		GameObject camera = Camera ();
		camera.AddComponent<CameraControl> ();
		ScreenScroll scroll = camera.AddComponent<ScreenScroll> ();
		scroll.LimitButtom = New ("LimitButtom", new Vector3 (0, -20, 0));
		scroll.LimitTop = New ("LimitTop", new Vector3 (0, 10, 0));

		GameObject holder = tutorial ? New ("Tutorial") : null;
		GameObject world = New ("World", Vector3.zero, holder);
		Drag drag = world.AddComponent<Drag> ();
		drag.clickSound = new AudioClip { name = "click" };
		drag.releaseSound = new AudioClip { name = "release" };
		world.AddComponent<CenterOfMassInGame> ();
		MyAnimationMrg animations = world.AddComponent<MyAnimationMrg> ();
		animations.switchMaterial = new Material { name = "Alien_switch" };
		animations.UFOBeamMaterial = new Material { name = "UFO_beam" };
		world.AddComponent<TowerSelect> ();

		// Triggers are on layer 2, Ignore Raycast, so a press reaches the blocks inside them.
		GameObject goal = New ("Goal", new Vector3 (9, -6, 0));
		goal.layer = 2;
		Box (goal, new Vector3 (3, 3, 1), true);
		goal.AddComponent<Goal> ();
		goal.AddComponent<GoalTrigger> ().sound = new AudioClip { name = "goal" };
		GameObject alien = New ("Alien", new Vector3 (9, -6, 0), goal);
		alien.AddComponent<Animation> ();
		New ("Alien", new Vector3 (9, -6, 0), alien).AddComponent<Renderer> ();

		GameObject ufo = New ("UFO", new Vector3 (-9, -6, 0));
		ufo.tag = "UFO";
		ufo.AddComponent<Rigidbody> ();
		Box (ufo, new Vector3 (2, 1, 1), false);
		ufo.AddComponent<UFOCollision> ().sound = new AudioClip { name = "UFO_contact" };
		ufo.AddComponent<Animation> ();
		GameObject body = New ("bUFObody", new Vector3 (-9, -6, 0), New ("bUFOcore", new Vector3 (-9, -6, 0), ufo));
		body.AddComponent<Renderer> ();
		GameObject lights = New ("UFO_lights", new Vector3 (-9, -6, 0), body);
		lights.AddComponent<Renderer> ();
		lights.AddComponent<AnimatedTextureUV> ();

		NewInventory inventory = New ("NewInventory").AddComponent<NewInventory> ();
		inventory.typeOfItems = new[] { Block ("Cube", new Vector3 (1, 1, 1), 1), Block ("Plank", new Vector3 (3, 0.5f, 1), 2) };
		inventory.numberOfItems = new[] { 3, 2 };
		inventory.spawnPositions = new[] { new Vector3 (-10, 8, 0), new Vector3 (-6, 8, 0) };
		New ("shelf", new Vector3 (-8, 7.4f, 0));

		GameObject gui = New ("GUIInGame");
		gui.AddComponent<AudioSource> ();
		GUIInGame inGame = gui.AddComponent<GUIInGame> ();
		inGame.customSkin = new GUISkin { customStyles = new[] { new GUIStyle (), new GUIStyle (), new GUIStyle () } };
		inGame.myStyle = new GUIStyle ();
		inGame.continueSound = new AudioClip { name = "continue" };
		inGame.resetSound = new AudioClip { name = "reset" };

		GameObject bolt = Host.Prefab (New ("LightningBolt"));
		bolt.AddComponent<LightningBolt> ();
		GameObject checkPoints = New ("CheckPointList", Vector3.zero, holder);
		checkPoints.AddComponent<CheckPointList> ();
		foreach (Vector3 place in new[] { new Vector3 (-4, -6, 0), new Vector3 (2, -6, 0) }) {
			GameObject point = New ("CheckPoint" + checkPoints.transform.childCount, place, checkPoints);
			point.layer = 2;
			Box (point, new Vector3 (2, 2, 1), true);
			point.AddComponent<ParticleEmitter> ();
			point.AddComponent<ParticleAnimator> ();
			CheckPointTrigger trigger = point.AddComponent<CheckPointTrigger> ();
			trigger.lighntingBolt = bolt;
			trigger.sound = new AudioClip { name = "charged" };
		}

		New ("Ground", new Vector3 (0, -9, 0)).AddComponent<ShakeTheGround> ();
		GameObject spring = New ("VisualSpring");
		spring.AddComponent<LineRenderer> ();
		spring.AddComponent<VisualSpring> ();
		GameObject touch = New ("TouchEffect");
		touch.AddComponent<ParticleEmitter> ().emit = false;
		touch.AddComponent<TouchEffect> ();
		if (tutorial)
			holder.AddComponent<Tutorial_PC_Tablet> ();
	}

	// A block type for the shelf: child 0 is the start marker, and a point tagged Light charges
	// the checkpoints.
	static GameObject Block (string name, Vector3 size, float mass) {
		GameObject block = New (name);
		block.tag = "Blocks";
		block.AddComponent<Rigidbody> ().mass = mass;
		Box (block, size, false);
		block.AddComponent<BlockCollision> ().collisionSound = new AudioClip { name = "collision" };
		block.AddComponent<AudioSource> ();
		New ("StartPoint", Vector3.zero, block).AddComponent<Renderer> ().enabled = false;
		GameObject light = New ("LightPoint", new Vector3 (0, -size.y / 4, 0), block);
		light.tag = "Light";
		light.AddComponent<Renderer> ().enabled = false;
		Box (light, new Vector3 (0.4f, 0.4f, 1), true);
		return Host.Prefab (block);
	}

	public static Collider Box (GameObject go, Vector3 size, bool trigger) {
		Collider box = go.AddComponent<Collider> ();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	public static GameObject New (string name, Vector3 position = default (Vector3), GameObject parent = null) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}
}
