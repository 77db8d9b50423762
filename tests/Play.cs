/*
 * Base class for the tests: its constructor clears engine state, PlayerPrefs and the game's
 * writable statics, then captures engine output in Said, so every test starts clean. The helpers
 * run text commands and read back objects, components and prefs. Test parallelization is turned
 * off because these statics are shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh start of the game does, and plays through the example's commands.</summary>
public abstract class Play
{
	protected readonly List<string> Said = new List<string>();

	static Play() => Scenes.Register();

	protected Play()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		foreach (FieldInfo f in typeof(GamePlayScript).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		Engine.Output = Said.Add;
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>Loads Level1 and presses OK on its objective dialog.</summary>
	protected static void StartLevel() => Do("load Level1", "click ObjectiveDialog OkButtonClicked");

	protected static GameObject O(string name) => Engine.Find(name);
	protected static T C<T>(string name) => O(name).GetComponent<T>();
	/// <summary>
	/// True only when GameObject.Find returns an object, through Unity's conversion of objects to
	/// bool.
	/// </summary>
	protected static bool Shown(string name) => GameObject.Find(name);
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static Vector3 Angles(string name) => O(name).transform.localEulerAngles;
}
