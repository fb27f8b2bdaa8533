// The start (no Unity here): builds the scene, then turns typed commands into touches, one a
// line, each followed by a frame (a move, by frames up to a physics step).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null) Commands.Run(line);
	}
}

public static class Commands
{
	static GameObject held;

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "tap":
				GameObject touched = Touchable(name);
				if (touched)
				{
					touched.SendMessage("OnPress", true);
					touched.SendMessage("OnPress", false);
					touched.SendMessage("OnClick");
				}
				break;
			case "press":
				held = Touchable(name);
				if (held) held.SendMessage("OnPress", true);
				break;
			case "move":
				Move(name);
				break;
			case "release":
				if (held) held.SendMessage("OnPress", false);
				held = null;
				break;
			case "wait":
				for (int i = (int)Math.Round(double.Parse(name, CultureInfo.InvariantCulture) * 60); i > 0; i--) Engine.Frame();
				break;
			case "call":
				GameObject receiver = Find(name);
				if (receiver && words.Length > 2) receiver.SendMessage(words[2]);
				else Console.WriteLine("nothing to call: " + line);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		// A drag rests on its target until a physics step has touched it.
		while (!Engine.Frame() && words.Length > 0 && words[0] == "move" && Time.timeScale > 0) { }
	}

	/// <summary>
	/// The active object of that name in the open panel or among the persistent objects; a panel
	/// answers to its state's name.
	/// </summary>
	public static GameObject Find(string name)
	{
		BasePanel panel = UnityEngine.Object.FindObjectOfType<BasePanel>();
		foreach (GameObject root in panel ? Scene.persistent.Prepend(panel.gameObject) : Scene.persistent)
		{
			GameObject found = Search(root.transform, name);
			if (found) return found;
		}
		return null;
	}

	static GameObject Search(Transform t, string name)
	{
		if (!t.gameObject.activeSelf) return null;
		if (t.name == name || t.name == name + "(Clone)") return t.gameObject;
		foreach (Transform child in t)
		{
			GameObject found = Search(child, name);
			if (found) return found;
		}
		return null;
	}

	// Only an active object with an enabled collider takes a touch.
	static GameObject Touchable(string name)
	{
		GameObject go = Find(name);
		Collider collider = go ? go.GetComponent<Collider>() : null;
		if (collider && collider.enabled) return go;
		Console.WriteLine("nothing to touch: " + name);
		return null;
	}

	// Drags the held object onto the named object's position.
	static void Move(string name)
	{
		GameObject to = Find(name);
		UIDragObject drag = held ? held.GetComponent<UIDragObject>() : null;
		if (!to || !drag || !drag.OnDrag(to.transform.position - held.transform.position)) Console.WriteLine("nothing to drag onto " + name);
	}

	static void Show()
	{
		AudioSource music = Scene.persistent[1].GetComponent<AudioSource>();
		Console.WriteLine("time scale " + Number(Time.timeScale) + ", volume " + Number(AudioListener.volume) + ", music " + (music.clip ? music.clip.name : "none") + (music.mute ? " (muted)" : ""));
		BasePanel panel = UnityEngine.Object.FindObjectOfType<BasePanel>();
		if (panel) Print(panel.transform, 0);
	}

	static void Print(Transform t, int depth)
	{
		if (!t.gameObject.activeSelf) return;
		string line = new string(' ', depth * 2) + t.name;
		UITexture texture = t.GetComponent<UITexture>();
		if (texture) line += " texture " + (texture.mainTexture ? texture.mainTexture.name : "none") + " alpha " + Number(texture.alpha);
		UIProgressBar bar = t.GetComponent<UIProgressBar>();
		if (bar) line += " bar " + Number(bar.value);
		Collider collider = t.GetComponent<Collider>();
		if (collider && !collider.enabled) line += " collider off";
		Console.WriteLine(line);
		foreach (Transform child in t) Print(child, depth + 1);
	}

	static string Number(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
