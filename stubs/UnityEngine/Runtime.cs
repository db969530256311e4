// Stand-in for Unity's player (UnityEngine): the frame loop that wakes and runs the scripts (Engine,
// which is not Unity's API but the host's handle on it), messages, coroutines, PlayerPrefs kept in
// memory, Resources loaded from the Resources/ folder beside the program, scene loads that only print,
// Input and Screen that the host sets, a fixed frame time and GUI.DrawTexture that keeps what each frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();

		private static List<IEnumerator> coroutines = new List<IEnumerator>();

		// A new player: no objects, no saved values, no input.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			PlayerPrefs.values.Clear();
			GUI.drawn.Clear();
			Input.mouseHeld = Input.wasHeld = false;
			Input.keyPressed = KeyCode.None;
			AndroidPlugin.bannerShown = false;
		}

		// Awake for every behaviour of the active objects, once the scene is built and linked.
		public static void Wake()
		{
			Behaviours(false);
		}

		// One frame: Start where not yet run, FixedUpdate, Update, coroutine steps, then OnGUI.
		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours(true))
			{
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", new object[0]);
				}
			}
			foreach (string method in new[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour b in Behaviours(true))
				{
					Call(b, method, new object[0]);
				}
			}
			foreach (IEnumerator routine in coroutines.ToArray())
			{
				if (!Step(routine))
				{
					coroutines.Remove(routine);
				}
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Behaviours(true))
			{
				Call(b, "OnGUI", new object[0]);
			}
			Input.wasHeld = Input.mouseHeld;
			Input.keyPressed = KeyCode.None;
		}

		// Calls the method on each behaviour of the object that has it, as SendMessage does.
		public static void Send(GameObject target, string method, object[] args, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in target.components.ToArray())
			{
				if (c is MonoBehaviour && Call(c, method, args))
				{
					received = true;
				}
			}
			if (!received && requireReceiver)
			{
				Console.WriteLine("SendMessage " + method + " has no receiver!");
			}
		}

		internal static void StartCoroutine(IEnumerator routine)
		{
			if (Step(routine))
			{
				coroutines.Add(routine);
			}
		}

		private static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return false;
			}
		}

		private static List<MonoBehaviour> Behaviours(bool enabledOnly)
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component c in gameObject.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || !gameObject.active)
					{
						continue;
					}
					if (!b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake", new object[0]);
					}
					if (b.enabled || !enabledOnly)
					{
						all.Add(b);
					}
				}
			}
			return all;
		}

		// Public or private; a string argument is converted to the parameter's type. An exception is
		// logged, as Unity logs it, and the frame goes on.
		private static bool Call(object target, string name, object[] args)
		{
			if (target is Object o && o.destroyed)
			{
				return false;
			}
			MethodInfo method = null;
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				int count = m.GetParameters().Length;
				if (m.Name == name && (count == args.Length || (count == 0 && method == null)))
				{
					method = m;
				}
			}
			if (method == null)
			{
				return false;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < values.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				values[i] = (args[i] is string s && type != typeof(string)) ? Convert.ChangeType(s, type) : args[i];
			}
			try
			{
				method.Invoke(target, values);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + name + ")");
			}
			return true;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	// Loads path.* from the Resources/ folder: .png as a Texture2D, .ttf as a Font, .mat as a Material.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0)
			{
				return null;
			}
			Object loaded = null;
			switch (Path.GetExtension(files[0]))
			{
				case ".png":
					byte[] png = File.ReadAllBytes(files[0]);
					loaded = new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
					break;
				case ".ttf":
					loaded = new Font();
					break;
				case ".mat":
					loaded = new Material();
					break;
			}
			if (loaded != null)
			{
				loaded.name = Path.GetFileName(path);
			}
			return loaded;
		}

		private static int BigEndian(byte[] bytes, int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}

	public class AsyncOperation
	{
		public bool isDone = true;
	}

	public static class Application
	{
		// The system's locale: LANG starting with zh is Chinese.
		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English; }
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Console.WriteLine("load scene " + index);
			return new AsyncOperation();
		}
	}

	// The host sets mousePosition (pixels from the bottom left), mouseHeld and keyPressed before a frame.
	public static class Input
	{
		public static Vector3 mousePosition;

		public static DeviceOrientation deviceOrientation;

		public static bool mouseHeld;

		public static KeyCode keyPressed;

		internal static bool wasHeld;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseHeld && !wasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouseHeld && wasHeld;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyPressed;
		}
	}

	public static class Screen
	{
		public static int width = 960;

		public static int height = 640;

		public static ScreenOrientation orientation = ScreenOrientation.Landscape;
	}

	public static class Time
	{
		public static float deltaTime = 1f / 30;
	}

	public static class GUI
	{
		public static Color color = Color.white;

		// What this frame drew: rect, texture and the colour's alpha.
		public static List<(Rect rect, Texture image, float alpha)> drawn = new List<(Rect, Texture, float)>();

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add((position, image, color.a));
		}
	}
}
