using System;
using System.Collections.Generic;
using System.IO;
using PRIDALIN;
using PRIDALIN.Ads;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game for one test, started through the example's scenes; the test fails if the game logs an
// exception.
public sealed class Game : IDisposable
{
	public readonly List<string> log = new List<string>();
	readonly string saves = Path.Combine(Path.GetTempPath(), "salon-tests", Guid.NewGuid().ToString());

	public Game()
	{
		Application.logMessageReceived += Logged;
		AdsUIManager.ClipartPurchased = AdsUIManager.removeAdsPurchased = false;
		PRIDALINAdmanager.Instance.IsAdRemoved = false;
	}

	void Logged(string message, string stackTrace, LogType type)
	{
		log.Add((type == LogType.Exception ? "error: " : "") + message);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= Logged;
		AdsUIManager.ClipartPurchased = AdsUIManager.removeAdsPurchased = false;
		PRIDALINAdmanager.Instance.IsAdRemoved = false;
		if (Directory.Exists(saves)) Directory.Delete(saves, true);
		Assert.DoesNotContain(log, line => line.StartsWith("error: "));
	}

	// The program starts afresh at the scene, keeping what earlier starts saved.
	public void Start(int scene = 0)
	{
		Player.Reset();
		Application.persistentDataPath = saves;
		HomeScreen.Gamestarted = HomeScreen.dressUpToLevel = false;
		InputX.enabled = true;
		DressUPManager.ResetDressUp();
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Run(1.5f);
	}

	// A scene the test makes, loaded as Unity loads one, after the game's own scenes.
	public void Load(Action build)
	{
		Player.Reset();
		Application.persistentDataPath = saves;
		Scenes.Register();
		Player.AddScene("test", build);
		Application.LoadLevel("test");
		Host.Run(0.1f);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Clip(AudioSource source) { return source.clip != null ? source.clip.name : null; }
	public static string Texture(string name) { return Find(name).GetComponent<Renderer>().sharedMaterial.mainTexture.name; }
	public static float Effect(GameObject go, string property) { return go.GetComponent<Renderer>().sharedMaterial.GetFloat(property); }
	public HomeScreen Home { get { return HomeScreen.Instance; } }
	public SoundManager Sound { get { return SoundManager._Instance; } }

	public void ToLevelScreen()
	{
		Host.Tap("PlayBtn");
		Host.Run(1.5f);
	}

	public void ToSalonTools()
	{
		ToLevelScreen();
		Host.Tap("SalonBtn");
		Host.Run(30);
	}

	public void Drag(string tool, float seconds, string target = "hairPos")
	{
		Host.Drag(tool, target, seconds, Home.fromCamera);
	}

	public void ToClipart()
	{
		ToSalonTools();
		Drag("ShampooDragObj", 1);
		Host.Run(1.5f);
		Drag("sponge", 1.5f);
		Drag("shower", 7);
		Drag("hairdryer", 7);
		Host.Run(7);
		Host.Tap("NextBtn");
		Host.Run(9);
		Drag("scissor2", 7);
		Host.Run(4);
		Drag("ZaduTop", 7, "hairDust");
		Host.Run(10);
	}

	public void ToRoom()
	{
		ToLevelScreen();
		Host.Tap("DressUpBtn");
		Host.Run(32);
	}
}
