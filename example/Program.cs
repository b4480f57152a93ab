// Starts the game on the engine stand-in: Menu_main, or the scene named on the command line, then
// runs the typed commands until quit. --service URL points LogData at a logging service.
using System;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		string scene = "Menu_main";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--service" && i + 1 < args.Length)
				LogData.serviceUrl = args[++i];
			else
				scene = args[i];
		}
		Scenes.Register ();
		Host.LoadLevel (scene);
		Host.Frame ();
		Host.Run (Console.In, Console.Out);
	}
}
