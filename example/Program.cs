// The engine's host part: loads menuScene, runs frames and turns typed commands into taps and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Length of one frame in seconds; "wait" divides its seconds by it, so "wait 10" runs 300
	/// frames.
	/// </summary>
	public const float Frame = 1f / 30f;

	public static void Main()
	{
		bool quit = false;
		// The flag ends the read loop after the command that raised Application.quitting, such as
		// a click on OnExitYes, rather than ending the process from inside it.
		Application.quitting += () => quit = true;
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene("menuScene");
		// One frame runs so the menu scripts' Start methods have run before the first command
		// arrives.
		Engine.Run(1, Frame);
	}

	/// <summary>
	/// Only objects active in the hierarchy can be found, so hidden panels cannot be targeted; the
	/// ArgumentException is reported by Command as "? ".
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	/// <summary>Carries out one typed command, then runs one more frame.</summary>
	public static void Command(string line)
	{
		// A blank line gives an empty array, so FirstOrDefault yields null and Command returns
		// without running a frame.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.FirstOrDefault())
			{
				case null: return;
				// A fourth word, if given, is passed as the message argument; otherwise null is
				// passed.
				case "click": Find(w[1]).SendMessage(w[2], w.ElementAtOrDefault(3)); break;
				case "touch":
					GameObject a = Find(w[1]), b = Find(w[2]);
					// Each side is told of the other's collider, the first named object first.
					a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
					b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
					break;
				case "hit":
					var other = Find(w[2]);
					var contact = new ContactPoint { point = other.transform.position };
					Find(w[1]).SendMessage("OnCollisionEnter", new Collision { collider = other.GetComponent<Collider>(), contacts = new[] { contact } }, SendMessageOptions.DontRequireReceiver);
					break;
				// Seconds become whole frames: "wait 0.5" gives 15 frames, and "wait 0" gives
				// none, though the frame at the end of Command still runs.
				case "wait": Engine.Run((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Frame), Frame); break;
				case "load":
					// Checked before loading, since SceneManager.LoadScene would index the scene
					// list at -1 for an unknown name.
					if (!Engine.scenes.Any(s => s.name == w[1])) throw new ArgumentException("no scene " + w[1]);
					SceneManager.LoadScene(w[1]);
					break;
				case "show": Show(); break;
				default: throw new ArgumentException("unknown command " + w[0]);
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("? " + e.Message);
		}
		// Runs even after a reported error, so every typed command advances time by one frame.
		Engine.Run(1, Frame);
	}

	static void Show()
	{
		Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
		foreach (var g in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject))
		{
			var text = g.GetComponent<Text>();
			var button = g.GetComponent<Button>();
			Console.WriteLine("  " + g.name + " " + g.transform.position + (text ? " \"" + text.text + "\"" : "") + (button ? button.interactable ? " interactable" : " not interactable" : ""));
		}
	}
}
