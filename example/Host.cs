// The player's side: runs the frames, feeds the input of one action a line, and prints what a
// player would see and hear as it changes.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	public static bool watching;
	static Dictionary<KeyValuePair<Object, string>, string> seen = new Dictionary<KeyValuePair<Object, string>, string>();
	static Dictionary<Object, float> playTimes = new Dictionary<Object, float>();

	// One action: tap <object>, drag <tool> <target> <seconds>, key <KeyCode>, wait <seconds>, show <object>.
	public static void Do(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		Console.WriteLine("> " + line);
		if (words[0] == "tap") Tap(words[1]);
		else if (words[0] == "drag") Drag(words[1], words[2], float.Parse(words[3]), HomeScreen.Instance.fromCamera);
		else if (words[0] == "key") Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
		else if (words[0] == "wait") Run(float.Parse(words[1]));
		else if (words[0] == "show") Show(words[1]);
		else Console.WriteLine("  unknown action: " + words[0]);
	}

	public static void Run(float seconds)
	{
		for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--) Frame();
	}

	static void Frame()
	{
		Player.Frame();
		if (watching) Watch(true);
	}

	// Press and release on an object, as Unity sends to the object under the pointer.
	public static bool Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("  no " + name + " to tap");
			return false;
		}
		Input.SetKey(KeyCode.Mouse0, true);
		target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		Run(0.1f);
		Input.SetKey(KeyCode.Mouse0, false);
		if (target.activeInHierarchy) target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
		if (target.activeInHierarchy) target.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
		Run(0.1f);
		return true;
	}

	// Presses on the tool and, as a player does, steers the pointer until the tool is on the target;
	// holds there, then lets go.
	public static void Drag(string toolName, string targetName, float seconds, Camera camera)
	{
		GameObject tool = GameObject.Find(toolName), target = GameObject.Find(targetName);
		if (tool == null || target == null)
		{
			Console.WriteLine("  no " + (tool == null ? toolName : targetName) + " to drag");
			return;
		}
		Vector3 pointer = camera.WorldToScreenPoint(tool.transform.position);
		Input.mousePosition = new Vector3(pointer.x, pointer.y, 0);
		Input.SetKey(KeyCode.Mouse0, true);
		for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--)
		{
			Frame();
			Vector3 miss = camera.WorldToScreenPoint(target.transform.position) - camera.WorldToScreenPoint(tool.transform.position);
			if (tool.activeInHierarchy) Input.mousePosition += new Vector3(miss.x, miss.y, 0) * 0.25f;
		}
		Input.SetKey(KeyCode.Mouse0, false);
		Run(0.1f);
	}

	public static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Run(0.1f);
		Input.SetKey(key, false);
		Run(0.1f);
	}

	static void Show(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Console.WriteLine("  " + name + ": not shown");
			return;
		}
		Transform t = go.transform;
		Console.WriteLine("  " + name + ": at " + t.position + ", turned " + t.eulerAngles + ", scale " + t.localScale);
		foreach (KeyValuePair<string, string> state in States(go)) Console.WriteLine("  " + name + " " + state.Value);
	}

	// What can be seen or heard of an object, by aspect.
	static List<KeyValuePair<string, string>> States(GameObject go)
	{
		List<KeyValuePair<string, string>> states = new List<KeyValuePair<string, string>>();
		Renderer look = go.GetComponent<Renderer>();
		if (look != null && look.sharedMaterial != null)
		{
			Material m = look.sharedMaterial;
			states.Add(new KeyValuePair<string, string>("look", "looks " + m.name + (m.mainTexture != null ? " with " + m.mainTexture.name : "")));
			states.Add(new KeyValuePair<string, string>("fill", "fill " + Quarter(m.GetFloat("_CutOff") * 100) + "%"));
			states.Add(new KeyValuePair<string, string>("glow", "glow " + m.GetFloat("_Effect")));
		}
		SkinnedMeshRenderer shapes = look as SkinnedMeshRenderer;
		BabyExpression face = BabyExpression.Instance;
		// The face blinks every three seconds; its two blink shapes are left out.
		for (int i = face && face.skinnedMeshRenderer == shapes ? 2 : 0; shapes != null && i < 6; i++)
			states.Add(new KeyValuePair<string, string>("shape" + i, "shape " + i + " at " + Quarter(shapes.GetBlendShapeWeight(i))));
		TextMesh text = go.GetComponent<TextMesh>();
		if (text != null) states.Add(new KeyValuePair<string, string>("text", "says \"" + text.text.Replace("\n", "|") + "\""));
		Animator animator = go.GetComponent<Animator>();
		if (animator != null) states.Add(new KeyValuePair<string, string>("animation", "plays animation " + animator.currentState));
		return states;
	}

	static int Quarter(float value) { return (int)Math.Floor(value / 25 + 0.001) * 25; }

	// Prints each change since the last frame; the first look at an object only notes it.
	public static void Watch(bool print)
	{
		foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
		{
			Note(go, "active", go.activeSelf ? "shown" : "hidden", print);
			foreach (KeyValuePair<string, string> state in States(go)) Note(go, state.Key, state.Value, print);
		}
		foreach (AudioSource source in Resources.FindObjectsOfTypeAll<AudioSource>())
			Played(source, source.isPlaying, source.loop ? 0 : source.time, "plays " + (source.clip != null ? source.clip.name : ""), print);
		foreach (ParticleSystem particles in Resources.FindObjectsOfTypeAll<ParticleSystem>())
			Played(particles, particles.isPlaying, particles.time, "sparkles", print);
	}

	static void Note(Object o, string aspect, string state, bool print)
	{
		KeyValuePair<Object, string> key = new KeyValuePair<Object, string>(o, aspect);
		string before;
		if (seen.TryGetValue(key, out before) && before != state && print) Say(o.name + " " + state);
		seen[key] = state;
	}

	// A start, or a start again, of a sound or of particles; a loop counts once.
	static void Played(Object o, bool playing, float time, string state, bool print)
	{
		float before;
		bool known = playTimes.TryGetValue(o, out before);
		KeyValuePair<Object, string> key = new KeyValuePair<Object, string>(o, "plays");
		bool again = !known || before < 0 || time < before || !seen.ContainsKey(key) || seen[key] != state;
		if (playing && again && print) Say(o.name + " " + state);
		playTimes[o] = playing ? time : -1;
		seen[key] = state;
	}

	public static void Say(string what) { Console.WriteLine(string.Format("  [{0,6:F1}s] {1}", Time.time, what)); }
}
