// The start: does Unity's part for the game's scripts. It builds the scene named on the command line,
// wakes it and runs its first frame, then reads commands from standard input, one a line (README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument the level select scene is built; Load throws ArgumentException for a
		// scene name it does not know.
		Scenes.Load(args.Length > 0 ? args[0] : "level");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	public static void Execute(string line)
	{
		// Empty entries are dropped, so runs of spaces do not shift the words, and a blank line
		// gives no words and falls to the empty case.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length > 0 ? w[0] : "")
		{
			case "tap":
				// A tap is two frames at one point, one held and then one released.
				Pointer(F(w[1]), F(w[2]), true);
				Pointer(F(w[1]), F(w[2]), false);
				break;
			case "drag":
				// Eleven held frames step from start to end, then one release frame: drag 0 0 100
				// 50 puts frame i = 3 at (30, 15).
				for (int i = 0; i <= 10; i++)
				{
					Pointer(F(w[1]) + (F(w[3]) - F(w[1])) * i / 10, F(w[2]) + (F(w[4]) - F(w[2])) * i / 10, true);
				}
				Pointer(F(w[3]), F(w[4]), false);
				break;
			case "key":
				Input.keyPressed = Enum.Parse<KeyCode>(w[1]);
				Engine.Frame();
				break;
			case "press":
				// Find only sees active objects, so an inactive one is reported as missing.
				GameObject target = GameObject.Find(w[1]);
				if (target == null)
				{
					Console.WriteLine("no active object " + w[1]);
				}
				else
				{
					// The words after the method name go along as its arguments; w[3..] is empty
					// when there are none.
					Engine.Send(target, w[2], w[3..], true);
				}
				break;
			case "wait":
				// One frame per deltaTime step up to the given seconds: with steps of 0.02, wait
				// 0.1 runs five frames, and the 0.001 slack keeps a float sum that lands just over
				// 0.1 from losing the last.
				for (float t = Time.deltaTime; t <= F(w[1]) + 0.001f; t += Time.deltaTime)
				{
					Engine.Frame();
				}
				break;
			case "look":
				Look();
				break;
			case "pref":
				Console.WriteLine(w[1] + " = " + PlayerPrefs.GetInt(w[1]));
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	private static float F(string number)
	{
		return float.Parse(number, CultureInfo.InvariantCulture);
	}

	// The point in pixels from the top left, as the scripts see it after flipping Input.mousePosition.
	private static void Pointer(float x, float y, bool held)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseHeld = held;
		Engine.Frame();
	}

	private static void Look()
	{
		foreach (GameObject gameObject in Engine.objects)
		{
			if (!gameObject.active)
			{
				continue;
			}
			string path = "";
			// Walks up the parents, putting each name in front, to build a path such as
			// /Shop/SMS/SendSMS.
			for (Transform t = gameObject.transform; t != null; t = t.parent)
			{
				path = "/" + t.gameObject.name + path;
			}
			// y is flipped to count from the top, as tap and drag take it, so a printed point can
			// be tapped as it stands.
			Vector3 screen = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			string line = path + " at " + gameObject.transform.position + " screen (" + Mathf.RoundToInt(screen.x) + ", " + Mathf.RoundToInt(Screen.height - screen.y) + ")";
			Renderer renderer = gameObject.GetComponent<Renderer>();
			if (renderer != null)
			{
				Material material = renderer.material;
				// A texture name wins over a material name, and hidden marks a disabled renderer.
				line += ((material.mainTexture != null) ? " texture " + material.mainTexture.name : ((material.name != null) ? " material " + material.name : "")) + (renderer.enabled ? "" : " hidden");
			}
			TextMesh text = gameObject.GetComponent<TextMesh>();
			if (text != null)
			{
				line += " text \"" + text.text.Replace("\n", "\\n") + "\"" + ((text.font != null) ? " font " + text.font.name : "");
			}
			AudioSource audio = gameObject.GetComponent<AudioSource>();
			if (audio != null)
			{
				line += audio.isPlaying ? " playing" : " silent";
			}
			UIButton button = gameObject.GetComponent<UIButton>();
			if (button != null && !button.controlIsEnabled)
			{
				line += " disabled";
			}
			Console.WriteLine(line);
		}
		foreach (var drawn in GUI.drawn)
		{
			// Alpha is printed only when below 1, with at most two decimals.
			Console.WriteLine("gui " + drawn.image.name + " " + drawn.rect + ((drawn.alpha < 1) ? " alpha " + drawn.alpha.ToString("0.##", CultureInfo.InvariantCulture) : ""));
		}
		Console.WriteLine("banner " + (AndroidPlugin.bannerShown ? "shown" : "hidden"));
	}
}
