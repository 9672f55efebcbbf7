// Starts the game as Unity would, at scene 0, and plays the actions of the file named as the
// argument, or of standard input, one a line.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Application.logMessageReceived += (message, stackTrace, type) =>
			Host.Say((type == LogType.Exception ? "error: " : "log: ") + message);
		Player.sceneLoaded += scene =>
		{
			Host.Say("scene " + scene + " loaded");
			Host.Watch(false);
		};
		Host.watching = true;
		Scenes.Register();
		Application.LoadLevel(0);
		Host.Run(1);
		TextReader actions = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		for (string line = actions.ReadLine(); line != null; line = actions.ReadLine()) Host.Do(line);
	}
}
