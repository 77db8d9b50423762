// Stand-in for UnityEngine's static services (Time, Input, Screen, GUI, Debug, Application,
// PlayerPrefs, QualitySettings, Resources). What a device or player window would show is handed
// to Engine, which reports it to the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>Every frame, fixed or not, is 1/60 s, scaled.</summary>
		public static float deltaTime => timeScale / 60f;
	}

	public enum KeyCode { Escape, UpArrow }

	public static class Input
	{
		public static Vector3 acceleration;
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouse;
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) => Engine.Gui.Add("Box " + position + " " + text);
		public static void Label(Rect position, string text) => Engine.Gui.Add("Label " + position + " " + text);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Report(message + "");
		internal static void LogError(object message) => Engine.Report("error: " + message);
	}

	public enum RuntimePlatform { OSXEditor, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static int loadedLevel => Engine.loadedLevel;
		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.pending = index;

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.name == name);
			if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded");
			else Engine.pending = index;
		}

		public static void OpenURL(string url) => Engine.Report("open URL " + url);

		public static void Quit()
		{
			Engine.Quit = true;
			Engine.Report("quit");
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the working directory, so a second start sees them.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		internal static readonly SortedDictionary<string, int> values = Read();

		static SortedDictionary<string, int> Read()
		{
			var d = new SortedDictionary<string, int>();
			if (File.Exists(FileName))
				foreach (string[] pair in File.ReadAllLines(FileName).Select(l => l.Split('=')))
					d[pair[0]] = int.Parse(pair[1]);
			return d;
		}

		static void Save() => File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) => level = index;
		public static int GetQualityLevel() => level;
	}

	/// <summary>Looks for NAME.* in the Resources folder beside the program: a .png is a Sprite,
	/// anything else a prefab placeholder (an empty GameObject outside the scene).</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			Object found = file.EndsWith(".png") ? new Sprite { name = path } : new GameObject(path, false);
			return systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
	}
}
