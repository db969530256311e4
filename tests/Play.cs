// Runs the example's scenes and commands for the tests: a fresh player each time, and what it prints.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share these statics, PlayerPrefs and the console, so parallel test runs are switched off
/// for the assembly.
/// </summary>
public static class Play
{
	/// <summary>
	/// One buffer for every run; Scene and Run both clear it, so Run returns only what was printed
	/// since the last Scene or Run.
	/// </summary>
	private static StringWriter output = new StringWriter();

	public static void Scene(string scene, params (string key, int value)[] prefs)
	{
		Scene(scene, () =>
		{
			foreach (var pref in prefs)
			{
				// Prefs are written in the order given, so a key listed twice keeps its last
				// value.
				PlayerPrefs.SetInt(pref.key, pref.value);
			}
		});
	}

	// A new player, as a new run of the example: setup runs before the scene is built and woken.
	public static void Scene(string scene, Action setup)
	{
		// Output is pointed at the buffer again on every scene, so prints always land here.
		Console.SetOut(output);
		output.GetStringBuilder().Clear();
		Engine.Reset();
		// These statics outlive a scene, so each is put back as a fresh launch would have it.
		GameConstants.KBigLevel = 0;
		GameConstants.KMenuShopBackScene = 0;
		GameConstants.KMenuFreeCoinsBackScene = 0;
		GameConstants.IsChinaMobile = false;
		LevelSelector.haveSetTip = false;
		LevelSelector.isOtherComeInFlag = false;
		GoldEle.changeCoin = false;
		setup();
		Scenes.Load(scene);
	}

	// What the commands and everything since the last call printed.
	public static string Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Execute(command);
		}
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	public static string Drawn()
	{
		return string.Join(" ", GUI.drawn.Select(drawn => drawn.image.name));
	}

	/// <summary>
	/// A path that matches nothing fails with a NullReferenceException, not an assertion failure.
	/// </summary>
	public static T Get<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	public static Vector3 Pos(string path)
	{
		return GameObject.Find(path).transform.position;
	}

	public static string Texture(string path)
	{
		return Get<Renderer>(path).material.mainTexture.name;
	}

	public static bool Shown(string path)
	{
		return Get<Renderer>(path).enabled;
	}
}
